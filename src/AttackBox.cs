using UnityEngine;

public class AttackBox : MonoBehaviour
{
    public bool IsAttackingPlayer;
    public bool IsAttackingPlants;
    public Plants TargetPlant;
    private void Update()
    {
        // A target that is gone or has health below zero ends the attack; health of exactly zero
        // still counts as alive.
        if (TargetPlant == null || TargetPlant.Health < 0)
        {
            IsAttackingPlants = false;
        }
    }
    private void OnTriggerEnter(Collider other)
    {
        //玩家进入
        if (other.gameObject.CompareTag("Player"))
        {
            IsAttackingPlayer = true;
        }
        if (other.gameObject.CompareTag("Plants"))
        {
            IsAttackingPlants = true;
            TargetPlant = other.gameObject.GetComponent<Plants>();
        }
    }
    /// <summary>
    /// Leaving a plant does not clear IsAttackingPlants; only the target's death or removal does.
    /// </summary>
    private void OnTriggerExit(Collider other)
    {
        //玩家离开
        if (other.gameObject.CompareTag("Player"))
        {
            IsAttackingPlayer = false;
        }
    }
}
