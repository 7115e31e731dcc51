/*
 * Spawns 45 grid cells under this object at startup, one for each pair of the 9 x values from 24
 * down to 8 and the 5 z values from 8 to 16, all at height 4.5.
 */
using UnityEngine;

public class CreateGrid : MonoBehaviour
{
    public GameObject Grid;
    void Start()
    {
        for (float i = 24; i >= 7; i-=2f)
        {
            for (float j = 8; j <= 16; j+=2f)
            {
                Grid.transform.position = new Vector3(i, 4.5f, j);
                Instantiate(Grid, transform);
            }
        }
    }
    void Update()
    {
        
    }
}
