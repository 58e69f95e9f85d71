/*
 * Shows a GUITexture button that, when touched or clicked, loads the "PRE_GAME_SCREEN" scene and
 * destroys its own object.
 */
using UnityEngine;

[System.Serializable]
public class start_game_menu : MonoBehaviour
{
	/// <summary>
	/// Static, so one value is shared by every instance of this button, and each instance's Start
	/// sets it to true.
	/// </summary>
	[System.NonSerialized]
	public static bool ShowGUI;

	public virtual void Start()
	{
		ShowGUI = true;
	}

	public virtual void Update()
	{
		if (start_game_menu.ShowGUI)
		{
			guiTexture.enabled = true;
		}
		else
		{
			guiTexture.enabled = false;
		}
		if (start_game_menu.ShowGUI && Input.touchCount > 0)
		{
			for (int i = 0; i < Input.touchCount; i++)
			{
				Touch touch = Input.GetTouch(i);
				if (touch.phase == TouchPhase.Began && guiTexture.HitTest(touch.position))
				{
					LetsPrePlay();
				}
			}
		}
	}

	public virtual void OnMouseUp()
	{
		LetsPrePlay();
	}

	public virtual void LetsPrePlay()
	{
		Debug.Log("Buttion Action Happened");
		Application.LoadLevel("PRE_GAME_SCREEN");
		Destroy(gameObject);
	}

	public virtual void Main()
	{
	}
}
