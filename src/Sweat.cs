/*
 * Turns AttackBox on from 0.3 to 0.4 seconds into each 0.4-second cycle, and keeps it off
 * otherwise.
 */
using UnityEngine;

public class Sweat : MonoBehaviour {

private float Timer;
public Collider AttackBox;
	void Start () 
	{
	Timer=Time.time;
	}

	void Update () 
	{
	if(Timer+0.3f<Time.time&&Timer+0.4f>Time.time)
	{AttackBox.enabled=true;}

	if(Timer+0.4f<Time.time)
	{
	AttackBox.enabled=false;
	Timer=Time.time;
	}
	}
}
