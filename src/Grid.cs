/*
 * Handles one planting cell. It shows its highlight only while PlantCenter targets this cell with
 * a plant chosen and the cell is empty. HasPlant comes from an upward layer-10 raycast that
 * ignores Player-tagged hits, and CreatePlant clones a prefab half a unit above the cell.
 */
using UnityEngine;
using UnityEngine.UI;

public class Grid : MonoBehaviour
{
    [HideInInspector]
    public bool HasPlant;
    public SpriteRenderer spriterender;

    void Update()
    {
        if(PlantCenter.Instance.grid == this && PlantCenter.Instance.Plant != null && !HasPlant)
        {
            spriterender.enabled = true;
        }
        else
        {
            spriterender.enabled = false;
        }

        RaycastHit hit;
        if(Physics.Raycast(new Ray(transform.position, Vector3.up), out hit, 10f, 1 << 10))
        {
            // A Player hit leaves HasPlant at whatever value it had before.
            if (!hit.collider.CompareTag("Player"))
            {
                HasPlant = true;
            }
                
        }
        else
        {
            HasPlant = false;

        }
    }

    public void CreatePlant(GameObject thisplant)
    {
        thisplant.gameObject.transform.position = transform.position + Vector3.up * 0.5f;
        Instantiate(thisplant);
    }
}
