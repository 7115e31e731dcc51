/*
 * Spawns a sun 3 units above itself at a fixed interval.
 */
using UnityEngine;

public class Sunflower : MonoBehaviour {
public GameObject  sun;
float timer;
	void Start () 
	{
	// Starting 10 seconds back makes the first sun appear after 12 seconds, then every 22.
	timer=Time.time-10;
	}

	void Update ()
	{
	  if(timer+22<Time.time)
	  {
	  sun.transform.position=new Vector3(transform.position.x,transform.position.y+3.0f,transform.position.z);
	  Instantiate(sun);
	  timer=Time.time;
	  }
	}
}
