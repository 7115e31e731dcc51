/*
 * Component holding only a damage value set in the inspector.
 */
using UnityEngine;

public class DamageCount : MonoBehaviour
{
    public int Damage;
}
