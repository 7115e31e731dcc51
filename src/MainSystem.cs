/*
 * Maps a slider to a frame-rate cap, but only while Setting reports settings mode. Update shows
 * the label for the current band, and Apply sets Application.targetFrameRate to match.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MainSystem : MonoBehaviour {

public Slider slider;
public Text text;
public static MainSystem instance;

	void Awake () 
	{
	instance=this;
	}

	void Update () 
	{
	if(Setting.Instance.IsSetting)
	{
	// The bands run from top to bottom. Above 0.9 is uncapped (-1 in Apply), then 120, 90, 60, 30
	// and 20 FPS.
	if(slider.value>0.9f)
	{
	text.text="无限制";
	}
	if(slider.value<0.9f&&slider.value>0.7f)
	{
	text.text="120FPS";
	}
	if(slider.value<0.7f&&slider.value>0.5f)
	{
	text.text="90FPS";
	}
	if(slider.value<0.5f&&slider.value>0.3f)
	{
	text.text="60FPS";
	}
	if(slider.value<0.3f&&slider.value>0.1f)
	{
	text.text="30FPS";
	}
	if(slider.value<0.1f)
	{
	text.text="20FPS";
	}
	}
	}

	public void Apply()
	{
	        if(Setting.Instance.IsSetting)
	{
	// Uses the same bands as the labels. For example, a slider at 0.6 sets the cap to 90.
	if(slider.value>0.9f)
	{
	Application.targetFrameRate=-1;
	}
	if(slider.value<0.9f&&slider.value>0.7f)
	{
	Application.targetFrameRate=120;
	}
	if(slider.value<0.7f&&slider.value>0.5f)
	{
	Application.targetFrameRate=90;
	}
	if(slider.value<0.5f&&slider.value>0.3f)
	{
	Application.targetFrameRate=60;
	}
	if(slider.value<0.3f&&slider.value>0.1f)
	{
	Application.targetFrameRate=30;
	}
	if(slider.value<0.1f)
	{
	Application.targetFrameRate=20;
	}
	}
	}
    
}
