/*
 * Runs the main menu while settings are closed. A ray from the cursor picks the start, option or
 * reset collider by name, lights its highlight, and on left click loads the saved level, opens
 * settings or shows the reset panel.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Select : MonoBehaviour {

public GameObject[]Lights;
public GameObject UI;

	void Start () {
	
	}

	void Update () 
	{
		if(!Setting.Instance.IsSetting)
		{
	  RaycastHit hit;
	  if(Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition),out hit))
	{
   if(hit.collider.name=="Collider_StartGame")
    {
	Lights[0].SetActive(true);
	 // A saved level of 0 becomes 1 on the first hover. A click on a later frame then loads that
	 // level.
	 if(Setting.Instance.LevelNow==0)
	 {
	 Setting.Instance.LevelNow=1;
	 Setting.Instance.Save();
	 }
	 else
	 {
	 if(Input.GetMouseButtonDown(0))
	 {
	 // LevelNow is used directly as a build index.
	 SceneManager.LoadSceneAsync(Setting.Instance.LevelNow);
	 }
	  }
	  }
    
	if(hit.collider.name=="Collider_Option")
    {
	Lights[1].SetActive(true);
	if(Input.GetMouseButtonDown(0))
	{
	Setting.Instance.IsSetting=true;
	}
	}

	if(hit.collider.name=="Collider_ReSave")
    {
	Lights[2].SetActive(true);
	if(Input.GetMouseButtonDown(0))
	{
	UI.SetActive(true);
	}
	}

	}
	else
	{
	// Highlights are cleared only when the ray hits nothing.
	for(int i=0;i<Lights.Length;i++)
	{
	Lights[i].SetActive(false);
	}
	}
	}
    }

	public void ShutoffUI()
	{
	UI.SetActive(false);
	}
	public void Clean()
	{
	// Resets saved progress to level 1.
	Setting.Instance.LevelNow=1;
	Setting.Instance.Save();
	UI.SetActive(false);
	}
}
