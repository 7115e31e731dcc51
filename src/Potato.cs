/*
 * Grows for GrowTime seconds, then becomes invincible and arms itself. Once armed, two short
 * inward rays detect an enemy and start the explosion animation. The public methods handle the
 * light, sounds, particles, the damage box and removal.
 */
using UnityEngine;

public class Potato : MonoBehaviour {

private Animator thisanimator;
public float GrowTime;
private float Timer;
public int BoomDamage;
[HideInInspector]public Plants thisplant;
public GameObject rlight;
[HideInInspector]public bool AfterGrow;
public BoxCollider boxCollider;
public Transform Left;
public Transform Right;
private bool FindZombie;
public AudioClip[] PotatoSound;
public GameObject Partical;
public SkinnedMeshRenderer _SkinnedMeshRenderer;

	void Start () 
	{
	thisplant=GetComponent<Plants>();
	thisanimator=GetComponent<Animator>();
	Timer=Time.time;
	FindZombie=false;
	}
	
	void Update () 
	{
	// Timer is reset, so this runs again every GrowTime seconds and sets the same values each
	// time.
	if(Timer+GrowTime<Time.time)
	{
    thisanimator.SetBool("CanUP",true);
	thisplant.Invincible=true;
	AfterGrow=true;
	Timer=Time.time;
	}

	  if(AfterGrow)
	  {
	  // The Left ray points toward +x and the Right ray toward -x. Each reaches 1 unit on layer 8.
	  Ray ray1=new Ray(Left.position,new Vector3(1,0,0));
	  Ray ray2=new Ray(Right.position,new Vector3(-1,0,0));
	  RaycastHit hit1;
	  RaycastHit hit2;

	  if(Physics.Raycast(ray1,out hit1,1,1<<8)&&!FindZombie)
	  {FindZombie=true;}
	  if(Physics.Raycast(ray2,out hit2,1,1<<8)&&!FindZombie)
	  {FindZombie=true;}

	  }

	  if(FindZombie)
	  {
	  thisanimator.SetBool("CanBoom",true);
	  }
	}
	public void SetLightActive()
	{
	rlight.SetActive(true);
	}
	public void SetLightActiveF()
	{
	rlight.SetActive(false);
	}
	public void SetBoxT()
	{
	// Destroys the potato 0.1 seconds later.
	Destroy(gameObject,0.1f);
	}

	public void 爆炸声()
	{
	CameraMove.instance.IsCameraShake=true;
	SoundManager.Instance.audioSource.PlayOneShot(PotatoSound[1]);
	Partical.transform.position=transform.position;
	Instantiate(Partical);
	// Turns on the damage box that PotatoBoomBox uses to hurt enemies.
	boxCollider.enabled=true;
	}
	public void DirtRise()
	{
	SoundManager.Instance.audioSource.PlayOneShot(PotatoSound[2]);
	}
}
