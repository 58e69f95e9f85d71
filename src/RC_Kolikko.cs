/*
 * Pushes one shared object, Kolikko, with short, fading impulses from four players. Each p*_gas
 * coroutine writes a push that falls from 1 to about 0 in steps of 0.2 every 0.1 seconds, and
 * p*_gas_stop cuts it to 0. Every frame, Update scales each push by forwardSpeed and applies it as
 * a force in that player's direction.
 */
using System;
using System.Collections;

[Serializable]
public class RC_Kolikko : UnityEngine.MonoBehaviour
{
	/// <summary>
	/// Scale from push to force, so a push of 1 gives 50 at the default; OnGUI shows it on screen.
	/// </summary>
	public float forwardSpeed = 50;
	public float backwardSpeed = 0.3f;
	public float turnSpeed = 2;
	public float p1_push;
	public float p2_push;
	public float p3_push;
	public float p4_push;
	public float transSpeed = 1000;
	
	public bool p1_gas_bool;
	public bool p2_gas_bool;
	public bool p3_gas_bool;
	public bool p4_gas_bool;
	
	public UnityEngine.GameObject Kolikko;
	
	public float forwardMoveAmount_p1;
	public float forwardMoveAmount_p2;
	public float forwardMoveAmount_p3;
	public float forwardMoveAmount_p4;
	private bool PlayerCarControl_1 = true;
	private bool PlayerCarControl_2 = true;
	private bool PlayerCarControl_3 = true;
	private bool PlayerCarControl_4 = true;
	
	public virtual void Update()
	{
		forwardMoveAmount_p1 = p1_push * forwardSpeed;
		forwardMoveAmount_p2 = p2_push * forwardSpeed;
		forwardMoveAmount_p3 = p3_push * forwardSpeed;
		forwardMoveAmount_p4 = p4_push * forwardSpeed;
		float v = UnityEngine.Input.GetAxis("Horizontal") * turnSpeed;
		
		// Force is added every frame, in one local direction per player: player 1 +z, player 2 -x,
		// player 3 -z, player 4 +x.
		Kolikko.rigidbody.AddRelativeForce(0, 0, forwardMoveAmount_p1);
		Kolikko.rigidbody.AddRelativeForce(-forwardMoveAmount_p2, 0, 0);
		Kolikko.rigidbody.AddRelativeForce(0, 0, -forwardMoveAmount_p3);
		Kolikko.rigidbody.AddRelativeForce(forwardMoveAmount_p4, 0, 0);
	}
	
	public virtual void AllCarControlsACTIVE()
	{
		PlayerCarControl_1 = true;
		PlayerCarControl_2 = true;
		PlayerCarControl_3 = true;
		PlayerCarControl_4 = true;
	}
	
	// Player 1 gas control
	public virtual System.Collections.IEnumerator p1_gas()
	{
		if (PlayerCarControl_1)
		{
			p1_gas_bool = true;
			
			float push = 1;	
			
			// After each 0.1 s wait, push is written as 1, 0.8, 0.6, 0.4, 0.2, then about 0. The
			// next step drops to about -0.2 and ends the loop, so a held press lasts about 0.6 s.
			while (push >= -0.1f && p1_gas_bool)
			{		
				yield return new UnityEngine.WaitForSeconds(0.1f);
				p1_push = push;
				push -= 0.2f;
			}
			
			// A stop during a wait still lets the loop write one more push before it exits.
			// Resetting here in the same step keeps that value from reaching Update. After a
			// natural end, the push stays at the last, near-zero value.
			if(p1_gas_bool == false)
			{
				p1_push = 0;
			}
		}
	}
	
	public virtual void p1_gas_stop()
	{
		p1_gas_bool = false;
		p1_push = 0;
	}
	
	// Player 2 gas control
	public virtual System.Collections.IEnumerator p2_gas()
	{
		if (PlayerCarControl_2)
		{
			p2_gas_bool = true;
			
			float push = 1;	
			
			while (push >= -0.1f && p2_gas_bool)
			{		
				yield return new UnityEngine.WaitForSeconds(0.1f);
				p2_push = push;
				push -= 0.2f;
			}
			
			if(p2_gas_bool == false)
			{
				p2_push = 0;
			}
		}
	}
	
	public virtual void p2_gas_stop()
	{
		p2_gas_bool = false;
		p2_push = 0;
	}
	
	// Player 3 gas control
	public virtual System.Collections.IEnumerator p3_gas()
	{
		if (PlayerCarControl_3)
		{
			p3_gas_bool = true;
			
			float push = 1;	
			
			while (push >= -0.1f && p3_gas_bool)
			{		
				yield return new UnityEngine.WaitForSeconds(0.1f);
				p3_push = push;
				push -= 0.2f;
			}
			
			if(p3_gas_bool == false)
			{
				p3_push = 0;
			}
		}
	}
	
	public virtual void p3_gas_stop()
	{
		p3_gas_bool = false;
		p3_push = 0;
	}
	
	// Player 4 gas control
	public virtual System.Collections.IEnumerator p4_gas()
	{
		if (PlayerCarControl_4)
		{
			p4_gas_bool = true;
			
			float push = 1;	
			
			while (push >= -0.1f && p4_gas_bool)
			{		
				yield return new UnityEngine.WaitForSeconds(0.1f);
				p4_push = push;
				push -= 0.2f;
			}
			
			if(p4_gas_bool == false)
			{
				p4_push = 0;
			}
		}
	}
	
	public virtual void p4_gas_stop()
	{
		p4_gas_bool = false;
		p4_push = 0;
	}
	
	public virtual void OnGUI()
	{
		UnityEngine.GUI.Label(new UnityEngine.Rect(10, 20, 150, 30), "Speed:" + forwardSpeed.ToString());
	}
	
	public virtual void Main()
	{
	}
}
