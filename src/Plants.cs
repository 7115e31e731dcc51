/*
 * Tracks a plant's health, destroys it once Health drops below zero, and briefly tints its child
 * meshes after each hit.
 */
using UnityEngine;

public class Plants : MonoBehaviour {

public int Health;
public bool Invincible;

public SkinnedMeshRenderer[] skinnedMeshRenderer;

private float Hurttimer;
	void Start () 
	{
	// Takes the first SkinnedMeshRenderer of each direct child, so the array index matches the
	// child index.
	skinnedMeshRenderer=new SkinnedMeshRenderer[transform.childCount];
	for(int i=0;i<transform.childCount;i++)
	{
	skinnedMeshRenderer[i] = transform.GetChild(i).gameObject.GetComponent<SkinnedMeshRenderer>();
	}
	}
	
	void Update () 
	{
	if(Health<0)
	{Death();}

	if(Hurttimer>0){Hurttimer-=Time.deltaTime;}
	    // Hurt sets the timer to 1, so the pink tint shows for about the first 0.3 seconds.
	    if(Hurttimer>0.7f)
		{
		for(int i=0;i<transform.childCount;i++)
		{
			skinnedMeshRenderer[i].material.color=new Color(1,0.8f,0.8f,1);
			}
		}
		if(Hurttimer<0.7f)
		{
		for(int i=0;i<transform.childCount;i++)
		{
			skinnedMeshRenderer[i].material.color=Color.white;
			}
		}

	}
	public void Hurt(int Dam,AudioClip AttackSound)
	{
		// Invincible skips only the damage; the tint and sound still happen.
		if(!Invincible)
		Health-=Dam;
		Hurttimer=1;
		SoundManager.Instance.EatSoundTimer=Time.time;
		// The attack sound plays only while EatSoundCan is true, and playing it clears the flag.
		if(SoundManager.Instance.EatSoundCan)
		{
		SoundManager.Instance.audioSource_lower.PlayOneShot(AttackSound);
		SoundManager.Instance.EatSoundCan=false;
		}
	}
	private void Death()
	{
	Destroy(gameObject);
	}
	
	
}
