/*
 * Keeps its object alive across scene loads.
 */
using UnityEngine;

public class Dont : MonoBehaviour
{
    private void Start()
    {
        DontDestroyOnLoad(gameObject);
    }

    private void Update()
    {

    }
}
