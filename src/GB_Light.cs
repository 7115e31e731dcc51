/*
 * Pulses its own collider so enemies touching it take 5 damage only while it is switched on.
 */
using UnityEngine;

public class GB_Light : MonoBehaviour {

private float timer;
private Collider _collider;
	void Start () 
	{
	  _collider=GetComponent<Collider>();	
	}

	void Update () 
	{
	  timer+=Time.deltaTime;
	  // In each 0.1 s cycle the collider is on from 0.05 s to 0.1 s and off otherwise.
	  if(timer>0.05f&&timer<0.1f)
	  {
	   _collider.enabled=true;	
	  }
	  if(timer>0.1f)
	  {
	   timer=0;
       _collider.enabled=false;	
	  }
	}

	public void Destroy()
	{
	 Destroy(gameObject);	
	}

	void OnTriggerEnter(Collider other)
	{
	 if(other.gameObject.CompareTag("Enemy"))
	 {
	 other.gameObject.GetComponent<Enemy>().Hurt(5);
	 }
	}
}
