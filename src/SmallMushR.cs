/*
 * Works only at night. It shoots at layer-8 enemies past x 5 within 6 units to the left. By day it
 * shows Z instead.
 */
using UnityEngine;

public class SmallMushR : MonoBehaviour {

public float Damgae;
private Animator animator;
public AudioClip[] audioClips;
public GameObject Firepoint;
public GameObject Bullet;
public GameObject Z;
	void Start () 
	{
	animator=GetComponent<Animator>();	
	}

	void Update () 
	{
	if(!SunManager.Instance.IsDay){
	  RaycastHit hit;
	  if(Physics.Raycast(new Ray(Firepoint.transform.position,new Vector3(-1,0,0)),out hit,6,1<<8)&&hit.collider.gameObject.transform.position.x>5)
	{
	  animator.SetBool("Shoot",true);}
	 else
	 {
	  animator.SetBool("Shoot",false);}
	  Z.SetActive(false);
	}
	else{Z.SetActive(true);}
	 }

	 public void Shoot()
	 {
	   // Moves the prefab before cloning it, so the bullet starts at the fire point.
	   Bullet.transform.position=Firepoint.transform.position;
	  Instantiate(this.Bullet);
	  SoundManager.Instance.audioSource.PlayOneShot(audioClips[0]);
	 }
	 }
