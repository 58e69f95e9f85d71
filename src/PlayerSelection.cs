/*
 * Lets four players turn their active flag on or off with number keys 1 to 4 and shows the four
 * flags as on-screen labels. Update polls each key every frame and passes a press on to the
 * matching playerN_pressed method, which flips that player's boolean. Each key has its own
 * cooldown, so holding a key does not flip its flag every frame.
 */
using UnityEngine;

[System.Serializable]
public class PlayerSelection : MonoBehaviour
{
	public bool player1_active;
	public bool player2_active;
	public bool player3_active;
	public bool player4_active;
	/// <summary>
	/// Minimum seconds between two toggles of player 1; the constructor sets this and the other
	/// three waits to 2.
	/// </summary>
	private float button_wait_1;
	/// <summary>
	/// Time.time before which key 1 is ignored; it starts at 0, so the first press counts once the
	/// game clock has passed 0.
	/// </summary>
	private float nextFire_1;
	private float button_wait_2;
	private float nextFire_2;
	private float button_wait_3;
	private float nextFire_3;
	private float button_wait_4;
	private float nextFire_4;

	public PlayerSelection()
	{
		button_wait_1 = 2;
		button_wait_2 = 2;
		button_wait_3 = 2;
		button_wait_4 = 2;
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		// GetKey is true on every frame the key is held. With a wait of 2, a press at t=5.0
		// toggles and sets nextFire_1 to 7.0, and holding the key does nothing more until
		// Time.time passes 7.0.
		if (Input.GetKey("1"))
		{
			if (Time.time > nextFire_1)
			{
				nextFire_1 = Time.time + button_wait_1;
				player1_pressed();
			}
		}
		if (Input.GetKey("2"))
		{
			if (Time.time > nextFire_2)
			{
				nextFire_2 = Time.time + button_wait_2;
				player2_pressed();
			}
		}
		if (Input.GetKey("3"))
		{
			if (Time.time > nextFire_3)
			{
				nextFire_3 = Time.time + button_wait_3;
				player3_pressed();
			}
		}
		if (Input.GetKey("4"))
		{
			if (Time.time > nextFire_4)
			{
				nextFire_4 = Time.time + button_wait_4;
				player4_pressed();
			}
		}
	}

	/// <summary>
	/// Flips player1_active, so two accepted presses bring it back to where it started; the other
	/// three methods do the same for their own flag.
	/// </summary>
	public virtual void player1_pressed()
	{
		if (player1_active == false)
		{
			player1_active = true;
		}
		else
		{
			player1_active = false;
		}
	}

	public virtual void player2_pressed()
	{
		if (player2_active == false)
		{
			player2_active = true;
		}
		else
		{
			player2_active = false;
		}
	}

	public virtual void player3_pressed()
	{
		if (player3_active == false)
		{
			player3_active = true;
		}
		else
		{
			player3_active = false;
		}
	}

	public virtual void player4_pressed()
	{
		if (player4_active == false)
		{
			player4_active = true;
		}
		else
		{
			player4_active = false;
		}
	}

	public virtual void startGame()
	{
	}

	public virtual void OnGUI()
	{
		// Concatenating a bool with a string gives "True" or "False", so each label reads like
		// "Player1Active:True"; labels are stacked 20 pixels apart from y=40.
		GUI.Label(new Rect(10, 40, 150, 30), "Player1Active:" + player1_active);
		GUI.Label(new Rect(10, 60, 150, 30), "Player2Active:" + player2_active);
		GUI.Label(new Rect(10, 80, 150, 30), "Player3Active:" + player3_active);
		GUI.Label(new Rect(10, 100, 150, 30), "Player4Active:" + player4_active);
	}

	public virtual void Main()
	{
	}
}
