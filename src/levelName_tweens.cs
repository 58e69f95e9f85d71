/*
 * Shows the current level's name in two labels, read from the level_sensitive_data on the object
 * tagged LevelMidPoint. After 10 seconds the background fades to transparent over 1 second while
 * the two label roots slide apart to x = -1300 and 1300 over 5 seconds.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[Serializable]
public class levelName_tweens : MonoBehaviour
{
	
	public string LevelName_string;
	public level_sensitive_data levelsens;
	public UILabel level_label_1;
	public GameObject level_root_1;
	public UILabel level_label_2;
	public GameObject level_root_2;
	public UISprite level_BG;
	public GameObject level_BG_root;

	
	public virtual void Start ()
	{
		levelsens = (level_sensitive_data)GameObject.FindGameObjectWithTag("LevelMidPoint").GetComponent("level_sensitive_data");
		LevelName_string = levelsens.Level_Name_String;
		
		level_label_1.text = LevelName_string;
		level_label_2.text = LevelName_string;
		StartCoroutine(tint());
		move();
	}
	
	public virtual void  Update ()
	{
	
	}
	
	public virtual IEnumerator tint ()
	{
		yield return new WaitForSeconds(10);
		      TweenColor.Begin(level_BG_root, 1, new Color(0, 0, 0, 0));
	}
	
	public virtual void  move ()
	{
		// Both tweens wait 10 seconds to line up with tint, so everything has left the screen by
		// 15 seconds.
		iTween.MoveTo(level_root_1, iTween.Hash("ignoretimescale", false,"time", 5, "position", new Vector3(-1300, 0, 0), "islocal", true, "delay", 10, "easetype", "easeInCubic"));
		iTween.MoveTo(level_root_2, iTween.Hash("ignoretimescale", false,"time", 5, "position", new Vector3(1300, 0,0), "islocal", true,"delay", 10, "easetype", "easeInCubic"));
	}
	
	public virtual void  DeActive_everything ()
	{
		level_BG_root.SetActive(false);
		level_root_1.SetActive(false);
		level_root_2.SetActive(false);
	}

	
	}
