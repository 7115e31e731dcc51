using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Slot highlight overlay: 30% white while isHighLight, transparent otherwise.
/// </summary>
public class BagHighLight : MonoBehaviour
{
    public bool isHighLight;

    private Image _image;

    // Start is called before the first frame update
    void Start()
    {
        _image = GetComponent<Image>();
        _image.color = new Vector4(1f, 1f, 1f, 0f);
    }

    // Update is called once per frame
    void Update()
    {
        if(isHighLight)
        {
            _image.color = new Vector4(1f, 1f, 1f, 0.3f);
        }
        else
        {
            _image.color = new Vector4(1f, 1f, 1f, 0f);
        }
    }
}
