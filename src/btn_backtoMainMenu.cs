/*
 * A back button drawn with a GUITexture that is shown only while ShowGUI is true. A touch
 * beginning inside it, or a mouse release on it, asks Game_stats to return to the main menu and
 * then destroys the button.
 */
using System;
using UnityEngine;

[Serializable]
public class btn_backtoMainMenu : MonoBehaviour
{
	public bool ShowGUI;

	public btn_backtoMainMenu () 
	{
		ShowGUI = true;
	}

	public virtual void Start ()
	{
		ShowGUI = true;
	}
	
	public virtual void  Update ()
	{	
		
		if(ShowGUI) {
			//if in level then NBOOL would be true and button is visible
			guiTexture.enabled = true;
			}
			else {
				
				guiTexture.enabled = false;
			}
		
		if(ShowGUI)
		{
				//For touchscreens
			if( Input.touchCount > 0) {
				
				for(int i = 0 ; i < Input.touchCount; i++) {
					
				var t = Input.GetTouch(i);
					
					if(t.phase == TouchPhase.Began) {
						if(guiTexture.HitTest(t.position))
						{
							LetsDoTheAction();
						}
						
					}
				}
			}
		
		}
	}
	
	public virtual void  OnMouseUp ()
	{
	LetsDoTheAction();
	}
	
	public virtual void  LetsDoTheAction ()
	{
			Debug.Log("BackToMainMenu");
			// Expects an object named Game_stats carrying that component in the scene.
			GameObject go = GameObject.Find("Game_stats");
			Game_stats comp = go.GetComponent(typeof(Game_stats)) as Game_stats;
			comp.Back_to_MainMenu();
			//i wanna destroy this button too
			Destroy(gameObject);
			
	}
	
	}
