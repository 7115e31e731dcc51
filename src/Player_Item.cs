/*
 * Shows only the held item's model and applies that item's right-button action. Items 13 and 14
 * trigger a sweep, and item 15 removes the object it points at. Shoott spawns an arrow and uses up
 * ammo and durability.
 */
using UnityEngine;

public class Player_Item : MonoBehaviour {

public int ItemID;
public static Player_Item Instance;
[HideInInspector]public GameObject[] items;
public Transform ItemGroup;
private float AttackTimer;
private Animator _anim;
public GameObject _PlayerArrow;
public Transform ShootPoint;
public Slot[] slots;
public Sweep targetsweep;
public AudioClip PlantSound;
private Transform playertransform;

void Awake()
{
_anim=GetComponent<Animator>();
 PlantSound=(AudioClip)Resources.Load("plant2",typeof(AudioClip));
}
void Start () 
{
AttackTimer=Time.time;
// Each direct child of ItemGroup is one item, indexed by its child order. An ItemID with no
// matching child hides every item.
items=new GameObject[ItemGroup.transform.childCount];
for(int i=0;i<items.Length;i++)
{
items[i]=ItemGroup.transform.GetChild(i).gameObject;
}
Instance=this;
playertransform=GameObject.FindGameObjectWithTag("Player").GetComponent<Transform>();
}

void Update () 
{
for(int i=0;i<items.Length;i++)
{
 if(i==ItemID)
 {
   items[i].SetActive(true);
 }
 else
 {
  items[i].SetActive(false);
 }
}

 // With item 3 the player shoots while the button is held and arrows remain; otherwise, or once
 // the hand holds another item, the shooting state and speed 5.5 are restored.
 if(ItemID==3&&InputCenter.instance.MouseR&&SlotManager.instance.HasArrow)
 {Player_Steve.Instance.Shoot();}
 else if(ItemID==3||Player_Steve.Instance.IsShoot)
 {
 Player_Steve.Instance._anim.SetBool("IsRShoot",false);
 Player_Steve.Instance.MoveSpeed=5.5f;
 Player_Steve.Instance.IsShoot=false;
 }

switch(ItemID)
{
 case 13:
 // Item 13 sets sweep damage to 6, at most once every 0.8 seconds.
 if(InputCenter.instance.MouseR&&AttackTimer+0.8f<Time.time)
  {
  targetsweep.Damage=6;
  AttackTimer=Time.time;
  Player_Steve.Instance.Sweep();
  }
 break;

 case 14:
 // Item 14 sets sweep damage to 13, at most once every 0.2 seconds.
 if(InputCenter.instance.MouseR&&AttackTimer+0.2f<Time.time)
  {
  targetsweep.Damage=13;
  AttackTimer=Time.time;
  Player_Steve.Instance.Sweep();
  }
 break;

 case 15:
  RaycastHit hit;
  // Only layer-10 objects within 60 units count. The right button destroys the hit object unless
  // it is tagged Player, and starts the wave animation, which CleanWaveAni clears.
  if(Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition),out hit,60,1<<10))
  {if(InputCenter.instance.MouseR&&!hit.collider.gameObject.CompareTag("Player"))
  {
  _anim.SetBool("IsWave",true);
  SoundManager.Instance.audioSource.PlayOneShot(PlantSound);
  Destroy(hit.collider.gameObject);
  }
 }
 break;

}

}

public void Shoott()
{
// The arrow prefab is moved and turned to the shoot point and the player's facing before cloning.
// It then takes one durability from the selected slot and one from the arrow count.
_PlayerArrow.transform.position=ShootPoint.position;
_PlayerArrow.transform.forward=playertransform.forward;
Instantiate(_PlayerArrow);
slots[SelectSquare.Instance.SelectCount].Itemdurable--;
SlotManager.instance.targetArrow.Amount--;

}
public void GetItem(int ID)
{
ItemID=ID;
}

public void CleanWaveAni()
{
_anim.SetBool("IsWave",false);
}
}
