/*
 * Update looks left for an enemy in range, keeps it as the target and sets the Eat animator flag.
 * Eat then either destroys a weak target and starts a timed chew pose, or deals small damage.
 */
using UnityEngine;

public class Box : MonoBehaviour {

public GameObject Firepoint;
private Animator animator;
public AudioClip[] Sound;
public Enemy enemy;
private float ChewTimer;
private bool IsChewing;
public float ChewTime;

void Start () 
{
animator=GetComponent<Animator>();
}

void Update () 
{
if(IsChewing)
{
ChewTimer+=Time.deltaTime;
}

// The chew pose ends on the first frame the timer passes ChewTime. With ChewTime 3, that is just
// after 3 seconds.
if(ChewTimer>ChewTime)
{
animator.SetBool("Chew",false);
IsChewing=false;
ChewTimer=0;
}
RaycastHit hit;
// Looks 3.5 units toward -x on layer 8 only, and ignores hits at x 5 or less.
if(Physics.Raycast(new Ray(Firepoint.transform.position,new Vector3(-1,0,0)),out hit,3.5f,1<<8)&&hit.collider.gameObject.transform.position.x>5)
{
		animator.SetBool("Eat",true);
		enemy=hit.collider.gameObject.GetComponent<Enemy>();
}
else
{
animator.SetBool("Eat",false);
enemy=null;
}
}

public void Eat()
{
// A target under 200 Health always dies from the 200 subtracted here. For example, 150 becomes -50
// before the object is destroyed.
if(enemy!=null&&enemy.Health<200)
{
enemy.Health-=200;
animator.SetBool("Chew",true);
IsChewing=true;
enemy.SummonSmokeAndStuff();
enemy.DieSound();
Destroy(enemy.gameObject);
SoundManager.Instance.audioSource.PlayOneShot(Sound[0]);
}
else
{
if(enemy!=null)
enemy.Hurt(10);
SoundManager.Instance.audioSource.PlayOneShot(Sound[0]);
}

}

}
