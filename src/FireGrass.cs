/*
 * Casts three parallel leftward rays to decide whether to play the attack animation. Fire spawns
 * the fire prefab at SummonPosition.
 */
using UnityEngine;

public class FireGrass : MonoBehaviour {
public Transform[] Firepoint;
private Animator animator;
public GameObject fire;
public Transform SummonPosition;

	void Start () 
	{
	animator=GetComponent<Animator>();
	}
	
	void Update () 
	{
	Ray ray1=new Ray(Firepoint[0].transform.position,new Vector3(-1,0,0));
	Ray ray2=new Ray(Firepoint[1].transform.position,new Vector3(-1,0,0));
	Ray ray3=new Ray(Firepoint[2].transform.position,new Vector3(-1,0,0));

	RaycastHit rayhit;
	// The rays are tried middle first, then first, then third, and stop at the first hit. rayhit
	// therefore holds that ray's hit for the x > 5 check. All three reach 4.5 units on layer 8.
	if((Physics.Raycast(ray2,out rayhit,4.5f,1<<8)||Physics.Raycast(ray1,out rayhit,4.5f,1<<8)||Physics.Raycast(ray3,out rayhit,4.5f,1<<8))&&rayhit.collider.gameObject.transform.position.x>5)
	 {
	  animator.SetBool("Attack",true);}
	 else
	 {
	  animator.SetBool("Attack",false);}
	 }

	 public void Fire()
	 {
	 // Moves the prefab itself before cloning it, so the copy appears at SummonPosition.
	 fire.transform.position=SummonPosition.position;
	 Instantiate(fire);
	 }
}
