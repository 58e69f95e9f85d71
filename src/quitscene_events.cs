/*
 * On Start, finds the "Game_stats" and "Score_NGUI" objects, destroys them, loads "MENU" and
 * destroys itself.
 */
using System;

using UnityEngine;
[Serializable]
public class quitscene_events : MonoBehaviour
{
	public GameObject Game_stats_obj;

	public GameObject ScoreUI;

	new public virtual void Start()
	{
		this.ScoreUI = GameObject.Find("Score_NGUI");
		this.Game_stats_obj = GameObject.Find("Game_stats");
		this.DestroyEverythinOld();
	}

	new public virtual void Update()
	{
		
	}

	public virtual void Back_to_MainMenu()
	{
		Application.LoadLevel("MENU");
		UnityEngine.Object.Destroy(this.gameObject);
	}

	public virtual void DestroyEverythinOld()
	{
		UnityEngine.Object.Destroy(this.Game_stats_obj);
		UnityEngine.Object.Destroy(this.ScoreUI);
		this.Back_to_MainMenu();
	}

	new public virtual void Main()
	{
	}
}
