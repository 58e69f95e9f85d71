using System;
using UnityEngine;

/// <summary>
/// Per-slot setup for the four player buttons and the AI objects. The saved AI state of each slot
/// decides which button is disabled or moved and which AI object is destroyed.
/// </summary>
[Serializable]
public class checkAIstates : MonoBehaviour
{
	public UISprite p1_button_sprite;
	public UISprite p2_button_sprite;
	public UISprite p3_button_sprite;
	public UISprite p4_button_sprite;
	
	/// <summary>
	/// Only the values 0, 1 and 2 are handled. Any other value leaves both the button and the AI
	/// object as they are.
	/// </summary>
	public float Player1_AI_State;//0 = no controller and it is AI, 1 = controller and no AI 2 = controller and no AI , but not instantiated and so on
	public float Player2_AI_State;//0 = no controller and it is AI, 1 = controller and no AI 2 = controller and no AI , but not instantiated and so on
	public float Player3_AI_State;//0 = no controller and it is AI, 1 = controller and no AI 2 = controller and no AI , but not instantiated and so on
	public float Player4_AI_State;//0 = no controller and it is AI, 1 = controller and no AI 2 = controller and no AI , but not instantiated and so on
	
	
	public GameObject P1AI;
	public GameObject P2AI;
	public GameObject P3AI;
	public GameObject P4AI;
	
	/// <summary>
	/// This is set in the constructor but never read in this class.
	/// </summary>
	float ButtonSizes;
	
	public GameObject RC_Charg;
	
	public GameObject ButtonP1_root;
	public GameObject ButtonP2_root;
	public GameObject ButtonP3_root;
	public GameObject ButtonP4_root;
	
	public GameObject ButtonP1;
	public GameObject ButtonP2;
	public GameObject ButtonP3;
	public GameObject ButtonP4;
	
	
	public UIButton UIButtonPlayer1;
	public UIButton UIButtonPlayer2;
	public UIButton UIButtonPlayer3;
	public UIButton UIButtonPlayer4;
	public UIButtonMessage[] UIButtonMessagePlayer1;
	public UIButtonMessage[] UIButtonMessagePlayer2;
	public UIButtonMessage[] UIButtonMessagePlayer3;
	public UIButtonMessage[] UIButtonMessagePlayer4;

	/// <summary>
	/// Unity may run this constructor more than once and off the main thread, so it only sets a
	/// plain field.
	/// </summary>
	public checkAIstates () 
	{
		ButtonSizes = 2.5f;
	}


	
	public virtual void Start () 
	{
		// Every UIButtonMessage on the four buttons is retargeted below to this object. If no
		// object has the tag, the targets are set to null.
		RC_Charg = GameObject.FindWithTag("RemoteControl"); //find remote control
		
		// The four ButtonP objects must be assigned in the inspector, or these lookups throw
		// before any slot is checked.
		UIButtonPlayer1 = (UIButton)ButtonP1.GetComponent("UIButton");
		UIButtonPlayer2 = (UIButton)ButtonP2.GetComponent("UIButton");
		UIButtonPlayer3 = (UIButton)ButtonP3.GetComponent("UIButton");
		UIButtonPlayer4 = (UIButton)ButtonP4.GetComponent("UIButton");
		UIButtonMessagePlayer1 = ButtonP1.GetComponents<UIButtonMessage>();
		UIButtonMessagePlayer2 = ButtonP2.GetComponents<UIButtonMessage>();
		UIButtonMessagePlayer3 = ButtonP3.GetComponents<UIButtonMessage>();
		UIButtonMessagePlayer4 = ButtonP4.GetComponents<UIButtonMessage>();
		
		// total scripts on the button
		foreach (UIButtonMessage uiButtons in UIButtonMessagePlayer1)
		{
			uiButtons.target = RC_Charg;
		}
		
		foreach (UIButtonMessage uiButtons in UIButtonMessagePlayer2)
		{
			uiButtons.target = RC_Charg;
		}
		
		foreach (UIButtonMessage uiButtons in UIButtonMessagePlayer3)
		{
			uiButtons.target = RC_Charg;
		}
		
		foreach (UIButtonMessage uiButtons in UIButtonMessagePlayer4)
		{
			uiButtons.target = RC_Charg;
		}
		
		
		
		// An unset key reads as 0, so on a fresh install every slot is treated as AI with no
		// controller.
		Player1_AI_State = PlayerPrefs.GetFloat("Player1_AI_State_pp");
		Player2_AI_State = PlayerPrefs.GetFloat("Player2_AI_State_pp");
		Player3_AI_State = PlayerPrefs.GetFloat("Player3_AI_State_pp");
		Player4_AI_State = PlayerPrefs.GetFloat("Player4_AI_State_pp");


		// This must run after the states are loaded. Each check acts on the value read above.
		checkPlayer1();
		checkPlayer2();
		checkPlayer3();
		checkPlayer4();
		
	}

	public virtual void  Update () 
	{
	
	}
	
	public virtual void  checkPlayer1 ()
	{
		// Floats are compared exactly here. The stored values are whole numbers written to prefs,
		// so this only works if they stay whole numbers.
		if (Player1_AI_State == 0) //no controller and it is AI
		{
			//means theres no human input on 'p1' , so we need to remove button on that 
			RemoveP1Buttons_no_pl_ai();
			RemoveP1AI();
		} 
		else
		if (Player1_AI_State == 1) //controller and no AI , P1 is HUMAN
		{
			RemoveP1AI();
		}
		else
		if (Player1_AI_State == 2) //controller and no AI , but not instantiated
		{
			RemoveP1Buttons_no_pl();
		}
	}

	public virtual void  checkPlayer2 ()
	{
		if (Player2_AI_State == 0) //no controller and it is AI
		{
			//means theres no human input on P2, so we need to remove button on that 
			RemoveP2Buttons_no_pl_ai();
			RemoveP2AI();
		} 
		else
		if (Player2_AI_State == 1) //controller and no AI , P2 is HUMAN
		{
			RemoveP2AI();
		}
		else
		if (Player2_AI_State == 2) //controller and no AI , but not instantiated
		{
			RemoveP2Buttons_no_pl();
		}
	
	}

	public virtual void  checkPlayer3 ()
	{
		if (Player3_AI_State == 0) //no controller and it is AI
		{
			//means theres no human input on P3, so we need to remove button on that 
			RemoveP3Buttons_no_pl_ai();
			RemoveP3AI();
		} 
		else
		if (Player3_AI_State == 1) //controller and no AI , P3 is HUMAN
		{
			RemoveP3AI();
		}
		else
		if (Player3_AI_State == 2) //controller and no AI , but not instantiated
		{
			RemoveP3Buttons_no_pl();
		}

	}

	public virtual void  checkPlayer4 ()
	{
		if (Player4_AI_State == 0) //no controller and it is AI
		{
			//means theres no human input on P4, so we need to remove button on that 
			RemoveP4Buttons_no_pl_ai();
			RemoveP4AI();
		} 
		else
		if (Player4_AI_State == 1) //controller and no AI , P4 is HUMAN
		{
			RemoveP4AI();
		}
		else
		if (Player4_AI_State == 2) //controller and no AI , but not instantiated
		{
			RemoveP4Buttons_no_pl();
		}

	}

	
	/// <summary>
	/// Destroy runs at the end of the frame. If the object is already destroyed or unassigned, the
	/// call has no effect.
	/// </summary>
	public virtual void  RemoveP1AI ()
	{
			Destroy(P1AI);
	}
	
	public virtual void  RemoveP2AI ()
	{
			Destroy(P2AI);
	}
	
	public virtual void  RemoveP3AI ()
	{
			Destroy(P3AI);
	}
	
	public virtual void  RemoveP4AI ()
	{
			Destroy(P4AI);
	}
	
	public virtual void  RemoveP1Buttons_no_pl_ai ()
	{
		//means that buttons are located under normal screen buttons , and just move them in to screen
		UIButtonPlayer1.isEnabled = false;
		// P1 moves to x = -500 and the other slots to x = +500. This pushes the root sideways in
		// local space, so it stays in the scene but is moved off its usual position.
		ButtonP1_root.transform.localPosition = new Vector3(-500,0,0);

	}
	
	public virtual void  RemoveP2Buttons_no_pl_ai ()
	{
		//means that buttons are located under normal screen buttons , and just move them in to screen
		UIButtonPlayer2.isEnabled = false;
		ButtonP2_root.transform.localPosition = new Vector3(500,0,0);

	}
		
	public virtual void  RemoveP3Buttons_no_pl_ai ()
	{
		//means that buttons are located under normal screen buttons , and just move them in to screen
		UIButtonPlayer3.isEnabled = false;
		ButtonP3_root.transform.localPosition = new Vector3(500,0,0);

	}
		
	public virtual void  RemoveP4Buttons_no_pl_ai ()
	{
		//means that buttons are located under normal screen buttons , and just move them in to screen
		UIButtonPlayer4.isEnabled = false;
		ButtonP4_root.transform.localPosition = new Vector3(500,0,0);

	}
	
	public virtual void  RemoveP1Buttons_no_pl ()
	{
		
		// The sprite is swapped and the button disabled, but the AI object is kept for state 2.
		p1_button_sprite.spriteName = "playerButton_button_robot";
		UIButtonPlayer1.isEnabled = false;
	}
	
	public virtual void  RemoveP2Buttons_no_pl ()
	{
		
		p2_button_sprite.spriteName = "playerButton_button_robot";
		UIButtonPlayer2.isEnabled = false;
	}

	public virtual void  RemoveP3Buttons_no_pl ()
	{
		
		p3_button_sprite.spriteName = "playerButton_button_robot";
		UIButtonPlayer3.isEnabled = false;
	}

	public virtual void  RemoveP4Buttons_no_pl ()
	{
		
		p4_button_sprite.spriteName = "playerButton_button_robot";
		UIButtonPlayer4.isEnabled = false;
	}
	
	/// <summary>
	/// A human slot (state 1) only disables its button. Every other state, including unknown
	/// values, destroys the AI object.
	/// </summary>
	public virtual void  DisableP1Buttons ()
	{
		if (Player1_AI_State == 1)
		{	
			UIButtonPlayer1.isEnabled = false;
		}
		else
		{
			Destroy(P1AI);
		}
	}
	
	public virtual void  DisableP2Buttons ()
	{
			if (Player2_AI_State == 1)
			{
				UIButtonPlayer2.isEnabled = false;
			}
			else
			{
				Destroy(P2AI);
			}
	}
	
	public virtual void  DisableP3Buttons ()
	{
			if (Player3_AI_State == 1)
			{
				UIButtonPlayer3.isEnabled = false;
			}
			else
			{
				Destroy(P3AI);
			}
	}
	
	public virtual void  DisableP4Buttons ()
	{
			if (Player4_AI_State == 1)
			{
				UIButtonPlayer4.isEnabled = false;
			}
			else
			{
				Destroy(P4AI);
			}
	}
		
	
	

}
