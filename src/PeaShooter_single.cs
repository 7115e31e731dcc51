/*
 * Starts its shoot animation while a layer-8 enemy past x 5 lies within 55 units to the left.
 * Shoot clones Bullet at Firepoint and plays a sound.
 */
using UnityEngine;

public class PeaShooter_single : MonoBehaviour {

public float Damgae;
private Animator animator;
public AudioClip[] audioClips;
public GameObject Firepoint;
public GameObject Bullet;
	void Start () 
	{
	animator=GetComponent<Animator>();	
	}
	
	void Update () 
	{
	  RaycastHit hit;
	  if(Physics.Raycast(new Ray(Firepoint.transform.position,new Vector3(-1,0,0)),out hit,55,1<<8)&&hit.collider.gameObject.transform.position.x>5)
	{
	  animator.SetBool("Shoot",true);}
	 else
	 {
	  animator.SetBool("Shoot",false);}
	 }

	 public void Shoot()
	 {
	   // Moves the prefab itself before cloning it, so the copy starts at the fire point.
	   Bullet.transform.position=Firepoint.transform.position;
	  Instantiate(this.Bullet);
	  SoundManager.Instance.audioSource.PlayOneShot(audioClips[0]);
	 }

}
