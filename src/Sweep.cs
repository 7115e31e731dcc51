/*
 * Runs the sword swing hitbox. Active and DisActive turn the box collider on and off, and
 * DisActive also clears the player's IsAttack. GamObjSetFalse hides the swing and clears the
 * "IsWave" animator flag set by Player_Steve.Sweep. Each enemy the box touches costs one
 * durability on the currently selected slot and takes Damage.
 */
using UnityEngine;

public class Sweep : MonoBehaviour
{
    private Animator _playeranimator;
    private BoxCollider box;

    public static Sweep instance;
    public int Damage;
    public Slot[] slots;
    public int SelectCount;

    // Start is called before the first frame update
    void Start()
    {
        instance = this;
        box = GetComponent<BoxCollider>();
        _playeranimator = GameObject.FindGameObjectWithTag("Player").GetComponent<Animator>();
    }

    private void Update()
    {
        // The selected slot index is copied from SelectSquare every frame.
        SelectCount = SelectSquare.Instance.SelectCount;
    }
    
    public void Active()
    {
        box.enabled = true;
    }

    public void DisActive()
    {
        Player_Steve.Instance.IsAttack = false;
        box.enabled = false;
    }

    public void GamObjSetFalse()
    {
        gameObject.SetActive(false);
        _playeranimator.SetBool("IsWave", false);
    }

    void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.CompareTag("Enemy"))
        {            
            // SelectCount must be a valid index into slots. Each enemy that enters costs a point,
            // so hitting two enemies in one swing costs 2.
            slots[SelectCount].Itemdurable -= 1;
            other.gameObject.GetComponent<Enemy>().Hurt(Damage);
        }
        
    }
}
