/*
 * Copies the potato's BoomDamage at start, then deals it to each Enemy-tagged collider on every
 * entry into this trigger.
 */
using UnityEngine;

public class PotatoBoomBox : MonoBehaviour {
public int Damage;
public Potato _potato;

	void Start () 
	{
	Damage=_potato.BoomDamage;	
	}

	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.CompareTag("Enemy"))
		{
		other.gameObject.GetComponent<Enemy>().Hurt(Damage);
		}
	}
}
