/*
 * Finds the child named "SunLight" and spins it about the world x axis at RotateSpeed degrees per
 * second.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LightManager: MonoBehaviour {

public Transform Sunlight;
public static LightManager instance;
public float RotateSpeed;
	void Start () 
    {
    Sunlight=transform.Find("SunLight");
    instance=this;
	}

	void Update () 
    {
    Sunlight.Rotate(RotateSpeed*Time.deltaTime,0,0,Space.World);
	}
}
