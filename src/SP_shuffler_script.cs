/*
 * Reads the level's shuffle flag and each player's saved state, finds the four start-point
 * components, and shuffles the numbers 1 to 4. It then sends each player to either send_to_nowhere
 * or ok_to_start, handling one player per frame.
 */
using UnityEngine;
using System.Collections;

public class SP_shuffler_script : MonoBehaviour {
	
	public bool Shuffle_Boolean;
	
	public int[] Shuffle_numb;
	
	public pl_startpoint player1_SPscript;
	public pl_startpoint player2_SPscript;
	public pl_startpoint player3_SPscript;
	public pl_startpoint player4_SPscript;
	
	public float[] PlayerStates;
	
	public level_sensitive_data levelsens;
	
	
	IEnumerator Start () 
	{
		levelsens = (level_sensitive_data)GameObject.FindGameObjectWithTag("LevelMidPoint").GetComponent("level_sensitive_data"); // this script controls whether we shuffle or not
		Shuffle_Boolean = levelsens.Shuffle;
		
		// The array has five slots so that each index matches a player number from 1 to 4. Slot 0
		// stays unused.
		PlayerStates = new float[5];
		PlayerStates[1] = PlayerPrefs.GetFloat("Player1_AI_State_pp");
		PlayerStates[2] = PlayerPrefs.GetFloat("Player2_AI_State_pp");
		PlayerStates[3] = PlayerPrefs.GetFloat("Player3_AI_State_pp");
		PlayerStates[4] = PlayerPrefs.GetFloat("Player4_AI_State_pp");
		
		player1_SPscript = (pl_startpoint)GameObject.Find("NEWPLAYER1").GetComponent("pl_startpoint");
		player2_SPscript = (pl_startpoint)GameObject.Find("NEWPLAYER2").GetComponent("pl_startpoint");
		player3_SPscript = (pl_startpoint)GameObject.Find("NEWPLAYER3").GetComponent("pl_startpoint");
		player4_SPscript = (pl_startpoint)GameObject.Find("NEWPLAYER4").GetComponent("pl_startpoint");

		Shuffle_numb = new int[4];
		Shuffle_numb[0] = 1;
		Shuffle_numb[1] = 2;
		Shuffle_numb[2] = 3;
		Shuffle_numb[3] = 4;

		randomizeArray(Shuffle_numb);



		// A saved 0 leads to send_to_nowhere. GetFloat also returns 0 when the key is missing.
		if(PlayerStates[1] == 0)
		{
			player1_SPscript.send_to_nowhere();
		}
		else
		{
			player1_SPscript.ok_to_start();
		}
		// Yielding here handles the next player on the next frame.
		yield return null;

		if(PlayerStates[2] == 0)
		{
			player2_SPscript.send_to_nowhere();
		}
		else
		{
			player2_SPscript.ok_to_start();
		}
		yield return null;

		if(PlayerStates[3] == 0)
		{
			player3_SPscript.send_to_nowhere();
		}
		else
		{
			player3_SPscript.ok_to_start();
		}
		yield return null;

		if(PlayerStates[4] == 0)
		{
			player4_SPscript.send_to_nowhere();
		}
		else
		{
			player4_SPscript.ok_to_start();
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		

	}

	/// <summary>
	/// Each position i swaps with a random index from i to the end. The integer Random.Range
	/// excludes its upper bound, so with four items, i=3 always swaps with itself.
	/// </summary>
	public void randomizeArray(int[] arr) 
	{
		for(int i = 0; i<arr.Length; i++) 
		{
			swap(arr, i, Random.Range(i, arr.Length));
		}
	}
	
	public void swap(int[] arr, int id1, int id2) 
	{
		var tmp = arr[id1];
		arr[id1] = arr[id2];
		arr[id2] = tmp;
	}
}
