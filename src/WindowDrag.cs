/*
 * Moves the inventory object to the pointer's screen position, raised by Distance. It does this on
 * press, on every drag event and on release, so the window follows the pointer with a fixed
 * vertical offset.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class WindowDrag : MonoBehaviour ,IPointerDownHandler, IDragHandler, IPointerUpHandler
{
    public GameObject inventory;
    public float Distance;

    public void OnDrag(PointerEventData eventData)
    {
        // The two-argument Vector3 leaves z at 0. For example, a pointer at (300, 200) with
        // Distance 50 places the window at (300, 250, 0).
        inventory.transform.position = new Vector3(eventData.position.x, eventData.position.y + Distance);
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        inventory.transform.position = new Vector3(eventData.position.x, eventData.position.y + Distance);
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        inventory.transform.position = new Vector3(eventData.position.x, eventData.position.y + Distance);
    }

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
