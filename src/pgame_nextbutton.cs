/*
 * Shows a GUITexture button that, when touched or clicked, finds the object named "Game_stats",
 * asks it for a level and destroys itself.
 */
using UnityEngine;

[System.Serializable]
public class pgame_nextbutton : MonoBehaviour
{
	public bool ShowGUI;
	public pgame_nextbutton()
	{
		ShowGUI = true;
	}

	public virtual void Start()
	{
		ShowGUI = true;
	}

	public virtual void Update()
	{
		// The texture's visibility follows ShowGUI on every frame.
		if (this.ShowGUI)
		{
			guiTexture.enabled = true;
		}
		else
		{
			guiTexture.enabled = false;
		}
		if (this.ShowGUI && Input.touchCount > 0)
		{
			for (int i = 0; i < Input.touchCount; i++)
			{
				Touch touch = Input.GetTouch(i);
				// Only a touch that begins on this frame and lies inside the texture triggers the
				// action.
				if (touch.phase == TouchPhase.Began && guiTexture.HitTest(touch.position))
				{
					LetsDoTheAction();
				}
			}
		}
	}

	public virtual void OnMouseUp()
	{
		LetsDoTheAction();
	}

	public virtual void LetsDoTheAction()
	{
		Debug.Log("Buttion Action Happened");
		// Looks the object up by name, not by tag; if nothing is named "Game_stats", the
		// GetComponent call throws.
		GameObject obj_game_stats = GameObject.Find("Game_stats");
		Game_stats stats_scr = (Game_stats)obj_game_stats.GetComponent(typeof(Game_stats));
		stats_scr.RandomizeLevel();
		Destroy(gameObject);
	}

	public virtual void Main()
	{
	}
}
