using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class AttackButton : MonoBehaviour ,IPointerDownHandler, IPointerUpHandler
{
    public bool Attack;

    public static AttackButton instance;

    public void OnPointerDown(PointerEventData eventData)
    {
        // Attack stays true for the whole time the button is held, not for a single frame.
        Attack = true;

    }

    public void OnPointerUp(PointerEventData eventData)
    {
        Attack = false;
        //攻击弹起
    }

    // Start is called before the first frame update
    void Start()
    {
        // Static instance is overwritten by whichever button starts last.
        instance = this;
    }

    // Update is called once per frame
    void Update()
    {
    }
}
