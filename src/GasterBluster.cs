/*
 * Plays a ready sound on spawn. Shoot shows the fire object, plays a shot sound and starts the
 * object moving. It is destroyed once it passes x 70.
 */
using UnityEngine;

public class GasterBluster : MonoBehaviour {

public AudioClip Ready;
public AudioClip ShootSound;
public GameObject Fire;
bool IsShoot;

	void Start () 
	{
	SoundManager.Instance.audioSource.PlayOneShot(Ready);
	}


	void Update () 
	{
	if(IsShoot)
	{
	    // Translate uses the object's own axes here, so it travels 14 units per second along its
	    // local x.
	    transform.Translate(14*Time.deltaTime,0,0);
	}

	if(transform.position.x>70)
	{
	   Destroy(gameObject);
	}

	}

	public void Shoot()
	{
	SoundManager.Instance.audioSource.PlayOneShot(ShootSound);
	Fire.SetActive(true);
	IsShoot=true;
	}

	public void CameraShake()
	{
	CameraMove.instance.IsCameraShake=true;
	}
}
