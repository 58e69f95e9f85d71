/*
 * Builds a 12 by 8 grid of diamond prefabs with random colours 1 to 5 and keeps per-player scores
 * as diamonds are smashed. The arrays are 14 by 10, so a border of zero cells surrounds the grid.
 * ComboCheck, the public entry point that diamonds can reach through main_diamond_script, clears a
 * cell and credits a player. It then calls ComboHit on each orthogonal neighbour that has the same
 * colour.
 */
using System;
using UnityEngine;

[Serializable]
public class Diamond_Main : MonoBehaviour
{
	public goalObject RealGoal;
	
	public GameObject DiamondPrefab;
	/// <summary>
	/// Indexed [x, y] with grid coordinates from 1; index 0 and the last index on each axis are
	/// padding.
	/// </summary>
	public GameObject[,] DiamondObject;
	public Diamond_Single[,] DiamondObject_script;
	/// <summary>
	/// Colour code for each cell; 0 means empty or already smashed and never equals a live
	/// diamond's colour.
	/// </summary>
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
	public float WhatDiamondLevel;
	
	public float ArrayStep_X;
	public float ArrayStep_Y;
	public float ArrayStep_Z;
	
	void Start () {
	
	 rows_x = 12;
	 rows_y = 8;
	 points_pl1 = 0;
	 points_pl2 = 0;
	 points_pl3 = 0;
	 points_pl4 = 0;
	 diamonds_destroyed = 0;
	 
	 // The +2 adds the zero border, so neighbour lookups at x±1 and y±1 from any grid cell stay
	 // inside the array.
	 DiamondObject   = new GameObject[ (int)(rows_x + 2), (int)(rows_y + 2) ];
	 DiamondObject_script = new Diamond_Single[ (int)(rows_x + 2), (int)(rows_y + 2) ];
	 DiamondColor    = new float[ (int)(rows_x + 2), (int)(rows_y + 2) ];
	 
	 // Explicitly zeroes every cell, border included, before InstantiateDiamonds writes the
	 // colours.
	 ResetDiamondList();
	 InstantiateDiamonds();
	 
	 
	
	}
	

	
	void Update () {
	
	
	
	}

	void ResetDiamondList(){
	
		// The float counters are cast to int for indexing; whole-number steps keep them exact at
		// these sizes.
		for(float counter_2 = 0; counter_2 <= rows_x+1 ; counter_2 += 1){
					for(float counter_3 = 0; counter_3 <= rows_y+1 ; counter_3 += 1){
					
					DiamondColor[ (int)counter_2, (int)counter_3 ] = 0;
						
				}
			}
	
	}
	
	void InstantiateDiamonds(){
	
		ArrayStep_X = 5.1f;
		ArrayStep_Y = 0;
		ArrayStep_Z = 5.1f;
		
		
		
		for(float counter = 1; counter <= rows_x ; counter += 1){
		
			for(float counter_1 = 1; counter_1 <= rows_y ; counter_1 += 1){
			
				
					// The four centre cells (6,4), (6,5), (7,4) and (7,5) get colour 0 and no
					// prefab.
					if(counter == 6 && counter_1 == 4)
					{DiamondColor[ (int)counter, (int)counter_1 ] = 0;}
					else if(counter == 6 && counter_1 == 5)
					{DiamondColor[ (int)counter, (int)counter_1 ] = 0;}
					else if(counter == 7 && counter_1 == 4)
					{DiamondColor[ (int)counter, (int)counter_1 ] = 0;}
					else if(counter == 7 && counter_1 == 5)
					{DiamondColor[ (int)counter, (int)counter_1 ] = 0;}
					
					
					else{
					
					
					// Rounding a value in 0.55 to 5.45 gives whole colours 1 to 5; the margins
					// keep 0 and 6 out.
					DiamondColor[ (int)counter, (int)counter_1 ] = Mathf.Round(UnityEngine.Random.Range(0.55f, 5.45f));
					
					
					
					// Cell (x, y) sits at StartCorner plus x*5.1 on world x and y*5.1 on world z,
					// so cell (1,1) is one step in from the corner on both axes.
					DiamondObject[ (int)counter, (int)counter_1 ] = (GameObject)Instantiate(DiamondPrefab, new Vector3(StartCorner.transform.position.x + counter*ArrayStep_X,StartCorner.transform.position.y,StartCorner.transform.position.z + counter_1*ArrayStep_Z), Quaternion.identity);
					
					DiamondObject_script[ (int)counter, (int)counter_1 ]  = (Diamond_Single)DiamondObject[ (int)counter, (int)counter_1 ].GetComponent("Diamond_Single");
					
					DiamondObject_script[ (int)counter, (int)counter_1 ].MyPlace(counter,counter_1,DiamondColor[ (int)counter, (int)counter_1 ]);
					
					// The back-reference lets the diamond reach this grid's public members, such
					// as ComboCheck.
					DiamondObject_script[ (int)counter, (int)counter_1 ].main_diamond_script = this;
					
					}
				}
			}
	
	}
	
	/// <summary>
	/// myDiamond is the smashed diamond's colour, myX and myY are its cell, and SmoothCriminal is a
	/// player number from 1 to 4; any other value scores nobody but still counts as destroyed.
	/// </summary>
	public void ComboCheck(float myDiamond, float myX, float myY, float SmoothCriminal){
	
	 // The cell is zeroed first, so no later check finds this cell matching its old colour.
	 DiamondColor[ (int)myX , (int)myY ] = 0;
	 
	 
	 if(SmoothCriminal == 1)
	 points_pl1 += 1;
	 else if(SmoothCriminal == 2)
	 points_pl2 += 1;
	 else if(SmoothCriminal == 3)
	 points_pl3 += 1;
	 else if(SmoothCriminal == 4)
	 points_pl4 += 1;

	 diamonds_destroyed += 1;
	 
	 // The four empty centre cells are left out, so smashing every diamond ends the round.
	 if(diamonds_destroyed >= rows_x * rows_y - 4)
	 {RoundEnded();}
	 
	 // Only the four orthogonal neighbours are tested. Border cells hold 0, so edge cells need no
	 // bounds checks. For example, smashing colour 3 at (2,1) triggers (3,1) or (2,2) only if that
	 // cell is also 3, and (2,0) is border.
	 if(DiamondColor[ (int)(myX + 1) , (int)myY ] == myDiamond){
	 DiamondObject_script[ (int)(myX + 1) , (int)myY ].ComboHit(SmoothCriminal);}
	 if(DiamondColor[ (int)(myX - 1) , (int)myY ] == myDiamond)
	 {DiamondObject_script[ (int)(myX - 1) , (int)myY ].ComboHit(SmoothCriminal);}
	 if(DiamondColor[ (int)myX , (int)(myY + 1) ] == myDiamond)
	 {DiamondObject_script[ (int)myX , (int)(myY + 1) ].ComboHit(SmoothCriminal);}
	 if(DiamondColor[ (int)myX , (int)(myY - 1) ] == myDiamond)
	 {DiamondObject_script[ (int)myX , (int)(myY - 1) ].ComboHit(SmoothCriminal);}
	
	}
	
	
	
	/// <summary>
	/// Only logs; nothing else happens at the end of the round.
	/// </summary>
	void RoundEnded(){
	
	Debug.Log("ROUND ENDED!!!");
	
	}
	
}
