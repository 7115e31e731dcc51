/*
 * Provides DesTRoy, a public parameterless method that destroys the object this component is on.
 */
using UnityEngine;

public class DestroyGameObject : MonoBehaviour
{
    public void DesTRoy()
    {
        Destroy(gameObject);
    }
}
