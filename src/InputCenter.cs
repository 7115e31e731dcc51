/*
 * Reads the keyboard and mouse each frame into public flags that other scripts read through the
 * static instance. MouseR is also raised by the on-screen AttackButton. The phone button shows
 * only in phone mode, outside build index 0, and after CameraMove starts. The WhenSelectF objects
 * are hidden while planting, the shovel or settings are active. The Left, Right and Set methods
 * write SelectSquare's SelectCount directly.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class InputCenter : MonoBehaviour
{
    public static InputCenter instance;

    public bool IsPhoneControll;
    public GameObject InputButtonA;

    public bool L, R, Up, Down, MouseL, MouseR;
    public GameObject[] WhenSelectF;

    public AnimationCurve curve;

    private void Awake()
    {
        // Assigned in Awake, so Start methods elsewhere can already use it.
        instance = this;
    }

    void Start()
    {

    }

    private void Update()
    {
        // All three conditions must hold; on the scene with build index 0 the button stays hidden
        // even in phone mode.
        if (IsPhoneControll && SceneManager.GetActiveScene().buildIndex != 0 && CameraMove.instance.IsStart)
        {
            InputButtonA.SetActive(true);
        }
        else
        {
            InputButtonA.SetActive(false);
        }


        if (Input.GetKey(KeyCode.A))
        {
            L = true;
        }
        else
        {
            L = false;
        }
        if (Input.GetKey(KeyCode.D))
        {
            R = true;
        }
        else
        {
            R = false;
        }
        if (Input.GetKey(KeyCode.W))
        {
            Up = true;
        }
        else
        {
            Up = false;
        }
        if (Input.GetKey(KeyCode.S))
        {
            Down = true;
        }
        else
        {
            Down = false;
        }
        if (Input.GetMouseButton(0))
        {
            MouseL = true;
        }
        else
        {
            MouseL = false;
        }
        // Either the right mouse button or the on-screen attack button sets the same flag, so
        // readers of MouseR cannot tell the two apart.
        if (Input.GetMouseButton(1) || AttackButton.instance.Attack)
        {
            MouseR = true;
        }
        else
        {
            MouseR = false;
        }

        // Any one of the three active modes hides every WhenSelectF object; they reappear only
        // when all three are off.
        if(PlantCenter.Instance.IsSelect || Shovel.Instance.IsSelected || Setting.Instance.IsSetting)
        {
            for(int i = 0; i < WhenSelectF.Length;i++)
            {
                WhenSelectF[i].SetActive(false);
            }
        }
        else
        {
            for (int i = 0; i < WhenSelectF.Length; i++)
            {
                WhenSelectF[i].SetActive(true);
            }
        }
    }

    public void Left()
    {
        // No bounds are checked here; for example, calling Left when SelectCount is 0 writes -1.
        SelectSquare.Instance.SelectCount -= 1;
    }

    public void Right()
    {
        SelectSquare.Instance.SelectCount += 1;
    }
    public void Set0()
    {
        SelectSquare.Instance.SelectCount = 0;
    }
    public void Set1()
    {
        SelectSquare.Instance.SelectCount = 1;
    }
    public void Set2()
    {
        SelectSquare.Instance.SelectCount = 2;
    }
    public void Set3()
    {
        SelectSquare.Instance.SelectCount = 3;
    }
    public void Set4()
    {
        SelectSquare.Instance.SelectCount = 4;
    }
    public void Set5()
    {
        SelectSquare.Instance.SelectCount = 5;
    }
    public void Set6()
    {
        SelectSquare.Instance.SelectCount = 6;
    }
    public void Set7()
    {
        SelectSquare.Instance.SelectCount = 7;
    }
    public void Set8()
    {
        SelectSquare.Instance.SelectCount = 8;
    }

}
