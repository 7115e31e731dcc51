using UnityEngine;

/// <summary>
/// Shovel card: while selected, a left click digs up the plant under the mouse.
/// </summary>
public class Shovel : MonoBehaviour
{
    public static Shovel Instance;
    public bool IsSelected;
    public AudioClip DigSound;

    void Awake()
    {
        Instance = this;
    }

    void Update()
    {
        RaycastHit hit;
        // Same reach and layer as the shovel item: anything on layer 10 but the player.
        if (IsSelected && Input.GetMouseButtonDown(0) && Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, 60, 1 << 10))
        {
            if (!hit.collider.gameObject.CompareTag("Player"))
            {
                SoundManager.Instance.audioSource.PlayOneShot(DigSound);
                Destroy(hit.collider.gameObject);
                IsSelected = false;
            }
        }
    }

    /// <summary>
    /// Selects the shovel, or puts it back unused when already selected.
    /// </summary>
    public void ButtonDown()
    {
        IsSelected = !IsSelected;
    }
}
