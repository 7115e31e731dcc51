using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Handler : MonoBehaviour,IPointerDownHandler,IDragHandler,IPointerUpHandler
{
    public Transform HandleTransform;//摇杆图片
    public Vector2 InputImport;

    public bool isDrag;
    public static Handler instance;
    public Vector2 Iput;
    public Vector2 nowpos;
    public float raduim;
    public float radium2;

    //拖动时的代码
    public void OnDrag(PointerEventData eventData)
    {
        nowpos = eventData.position;
        // Offset from the press point is scaled by raduim, then clamped to radium2; with raduim
        // 0.5 and radium2 50 a 200-pixel drag gives length 50.
        Vector2 _dir = (nowpos - Iput) * raduim;
        _dir = Vector2.ClampMagnitude(_dir, radium2);
        HandleTransform.localPosition = _dir;
        // InputImport uses the same clamped vector as the knob, so its length can reach radium2,
        // not 1.
        InputImport = _dir;
    }
    /// <summary>
    /// 鼠标按下
    /// </summary>
    /// <param name="eventData"></param>
    public void OnPointerDown(PointerEventData eventData)
    {
        Iput = eventData.position;
    }

    /// <summary>
    /// 鼠标放开
    /// </summary>
    /// <param name="eventData"></param>
    public void OnPointerUp(PointerEventData eventData)
    {
        // Release recentres the knob and zeroes input; isDrag is never set here.
        HandleTransform.localPosition = Vector2.zero;
        InputImport = Vector2.zero;
    }

    // Start is called before the first frame update
    void Start()
    {
        instance = this;
    }

    // Update is called once per frame
    void Update()
    {
    }
}
