/*
 * Destroys its GameObject DestroyTime seconds after Start, using Destroy's delayed overload.
 */
using UnityEngine;

public class SelfDestroy : MonoBehaviour
{
    public float DestroyTime;

    void Start()
    {
        Destroy(gameObject, DestroyTime);
    }
}
