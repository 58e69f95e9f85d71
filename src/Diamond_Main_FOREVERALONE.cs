/*
 * Fills an 8 by 4 grid of positions with bomb prefabs, deciding column by column whether the whole
 * column gets bombs. RandomLevel is drawn once in Start as 1, 2 or 3 and controls how likely each
 * column is to be filled. The colour arrays are allocated and zeroed, but no diamonds or colours
 * are placed.
 */
using System;
using UnityEngine;

[Serializable]
public class Diamond_Main_FOREVERALONE : MonoBehaviour
{
	public goalObject RealGoal;
	
	public GameObject DiamondPrefab;
	public GameObject[,] DiamondObject;
	public Diamond_Single[,] DiamondObject_script;
	public float[,] DiamondColor;
	
	public GameObject StartCorner;
	public GameObject EndCorner;
	
	public float rows_x;
	public float rows_y;
	
	public float points_pl1;
	public float points_pl2;
	public float points_pl3;
	public float points_pl4;
	public float diamonds_destroyed;
	public float RandomLevel;
	
	public float ArrayStep_X;
	public float ArrayStep_Y;
	public float ArrayStep_Z;
	
	
	public	float BombRandomFactor;
	public	GameObject BombPrefab;
	
	void Start () {
	
	// Must come before InstantiateDiamonds, whose rolls use it.
	RandomLevel = Mathf.Round(UnityEngine.Random.Range(0.55f, 3.49f));
	
	 rows_x = 8;
	 rows_y = 4;
	 points_pl1 = 0;
	 points_pl2 = 0;
	 points_pl3 = 0;
	 points_pl4 = 0;
	 diamonds_destroyed = 0;
	 
	 DiamondObject   = new GameObject[ (int)(rows_x + 2), (int)(rows_y + 2) ];
	 DiamondObject_script = new Diamond_Single[ (int)(rows_x + 2), (int)(rows_y + 2) ];
	 DiamondColor    = new float[ (int)(rows_x + 2), (int)(rows_y + 2) ];
	 
	 ResetDiamondList();
	 InstantiateDiamonds();
	 
	 
	
	}
	

	
	void Update () {
	
	
	
	}

	void ResetDiamondList(){
	
		for(float counter_2 = 0; counter_2 <= rows_x+1 ; counter_2 += 1){
					for(float counter_3 = 0; counter_3 <= rows_y+1 ; counter_3 += 1){
						
					DiamondColor[ (int)counter_2, (int)counter_3 ] = 0;
						
				}
			}
	
	}
	
	void InstantiateDiamonds(){
	
		// Cells are 8 units apart on x and 8.78 units apart on z, measured from StartCorner.
		ArrayStep_X = 8;
		ArrayStep_Y = 0;
		ArrayStep_Z = 8.78f;	
		
		
		for(float counter = 1; counter <= rows_x ; counter += 1){
		
		// The roll happens once per column, outside the inner loop, so each column of 4 cells is
		// either all bombs or empty. With RandomLevel 2, roughly half the columns roll 1 and stay
		// empty; with RandomLevel 1 almost every column stays empty.
		BombRandomFactor = Mathf.Round(UnityEngine.Random.Range(0.55f, RandomLevel+0.50f));
		
			for(float counter_1 = 1; counter_1 <= rows_y ; counter_1 += 1){
					
					if(BombRandomFactor == 1){
					continue;
					}
					else{
						Instantiate(BombPrefab, new Vector3(StartCorner.transform.position.x + counter*ArrayStep_X,StartCorner.transform.position.y,StartCorner.transform.position.z + counter_1*ArrayStep_Z), Quaternion.identity);
						
					}		
					
				}
			}
	
	}
	
	/// <summary>
	/// Only logs the end of the round.
	/// </summary>
	void RoundEnded(){
	
	Debug.Log("ROUND ENDED!!!");
	
	}
	
}
