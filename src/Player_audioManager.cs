/*
 * Plays footstep sounds while the player walks. Each sound set is chosen by the name of the
 * layer-9 ground collider below the player.
 */
using System;
using UnityEngine;

public class Player_audioManager : MonoBehaviour {

public AudioClip[] WalkOnGrass;
public AudioClip[] WalkOnStone;
private Player_Steve player;
private float WalkTimer;
	void Start () 
	{
	WalkTimer=Time.time;
	player=GetComponent<Player_Steve>();
	}

	void Update () 
	{
	 RaycastHit hit;
	 // Starts 10 units above the player and casts 20 down, so ground within 10 units below is
	 // found.
	 if(Physics.Raycast(new Ray(new Vector3(player.transform.position.x,player.transform.position.y+10,player.transform.position.z),Vector3.down),out hit,20,1<<9))
	 {
      // Steps sound at most every 0.35 seconds, and only while moving and not shooting.
      if(WalkTimer+0.35f<Time.time&&player.IsMove&&!Player_Steve.Instance.IsShoot)
	  {
	  WalkTimer=Time.time;
	  if(hit.collider.name=="OnGrass")
	  {
	  SoundManager.Instance.audioSource.PlayOneShot(WalkOnGrass[UnityEngine.Random.Range(0,WalkOnGrass.Length)]);
	  }
	  if(hit.collider.name=="OnStone")
	  {
	  SoundManager.Instance.audioSource.PlayOneShot(WalkOnStone[UnityEngine.Random.Range(0,WalkOnStone.Length)]);
	  }
	  }
	 }
	}
}
