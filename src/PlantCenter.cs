/*
 * Places the selected card's plant on the grid cell under the mouse. Left click on an empty cell
 * plants it, charges its sun cost and restarts the card's cooldown. Right click cancels the
 * selection.
 */
using System;
using UnityEngine;

public class PlantCenter : MonoBehaviour {
public Card cardslot;
[HideInInspector]public Grid grid;
public static PlantCenter Instance;
[HideInInspector] public GameObject Plant;
public AudioClip[] PlantSound;
public AudioClip CardSound;
public bool IsSelect;

void Start () 
{
Instance=this;
}

void Update () 
{
  RaycastHit hit;
  // Only layer-7 colliders count, and each must carry a Grid component.
  if(Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition),out hit,100,1<<7))
	{if(cardslot!=null)
	  {Player_Steve.Instance.isSelectSun=true;
	 grid=hit.collider.gameObject.GetComponent<Grid>();	
	 if(Input.GetMouseButtonDown(0)&&!grid.HasPlant&&Plant!=null)
	  {
	  grid.CreatePlant(Plant);
	  SunManager.Instance.SunCount-=cardslot.SunConsume;
	  cardslot.CdTimer=0;
      cardslot.CanSelect=false;
      SoundManager.Instance.audioSource.PlayOneShot(PlantSound[UnityEngine.Random.Range(0,PlantSound.Length)]);
	  cardslot=null;
	  Plant=null;
	  grid=null;
	  // Invoke finds the method by name, so the string must match SelectSUNF.
	  Invoke("SelectSUNF",0.1f);
		IsSelect=false;
	 }
	}
	}
	if(Input.GetMouseButtonDown(1))
	{if(cardslot!=null)
	{
     SetCardF();
	}
	}
}

void SelectSUNF()
{
Player_Steve.Instance.isSelectSun=false;
}

public void SetCardF()
{
	  Plant=null;
	  cardslot=null;
	  grid=null;
      SoundManager.Instance.audioSource.PlayOneShot(CardSound);
	  Invoke("SelectSUNF",0.1f);
      IsSelect=false;
}

}
