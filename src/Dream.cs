/*
 * Targets the first layer-8 enemy within 3 units to the left, past x 5. It drives the Attack
 * animator flag from that, and Attack hits the remembered target for 13.
 */
using UnityEngine;

public class Dream : MonoBehaviour {

private Animator animator;
public Transform Firepoint;
public Enemy targetenemy;
public AudioClip Wave;

	void Start () 
	{
	 animator=GetComponent<Animator>();	
	}

	void Update () 
	{
	 RaycastHit hit;
	  if(Physics.Raycast(new Ray(Firepoint.transform.position,new Vector3(-1,0,0)),out hit,3,1<<8)&&hit.collider.gameObject.transform.position.x>5)
	  {
	  animator.SetBool("Attack",true);
	  targetenemy=hit.collider.gameObject.GetComponent<Enemy>();
	  }
	else
	{
	  animator.SetBool("Attack",false);
	  targetenemy=null;
	 }
	}

	public void Attack()
	{
    // The target is cleared whenever nothing is in range, so Attack does nothing then.
    if(targetenemy!=null)
	{
	targetenemy.Hurt(13);
	}
	}
	public void Sound()
	{
   SoundManager.Instance.audioSource.PlayOneShot(this.Wave);
	}
}
