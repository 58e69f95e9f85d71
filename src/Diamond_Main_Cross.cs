/*
 * Builds a plus-shaped board on a 20 by 20 grid by leaving the four 7 by 7 corner blocks empty. It
 * fills the arms with diamond prefabs of random colour 1 to 4 and scores smashed diamonds per
 * player. Each diamond is linked back through main_cross_script. ComboCheck clears a cell, counts
 * it and calls ComboHit on each orthogonal neighbour of the same colour.
 */
using System;
using UnityEngine;

[Serializable]
public class Diamond_Main_Cross : MonoBehaviour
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
	
	public float ArrayStep_X;
	public float ArrayStep_Y;
	public float ArrayStep_Z;
	
	void Start () {
	
	 rows_x = 20;
	 rows_y = 20;
	 points_pl1 = 0;
	 points_pl2 = 0;
	 points_pl3 = 0;
	 points_pl4 = 0;
	 diamonds_destroyed = 0;
	 
	 // The 22 by 22 arrays give a zero border around the 20 by 20 grid for the x±1 and y±1
	 // neighbour checks.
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
	
		ArrayStep_X = 5.1f;
		ArrayStep_Y = 0;
		ArrayStep_Z = 5.1f;
		
		
		
		for(float counter = 1; counter <= rows_x ; counter += 1){
		
			for(float counter_1 = 1; counter_1 <= rows_y ; counter_1 += 1){
			
				
					// The nested ifs form an AND: a cell is empty only when both coordinates fall
					// in 1 to 7 or in 14 to 20. For example, (3,10) lies in an arm and gets a
					// diamond, while (3,3) is in a corner and stays empty. Each arm is six cells
					// wide, at 8 to 13.
					if(counter_1 <= 7 ||  counter_1 >= 14)
					if(counter <= 7 || counter >= 14)
					{
					DiamondColor[ (int)counter, (int)counter_1 ] = 0;
					continue;
					}
					
					
					// Rounding a value in 0.55 to 4.45 yields colours 1 to 4, never 0, so a live
					// cell never matches an empty one.
					DiamondColor[ (int)counter, (int)counter_1 ] = Mathf.Round(UnityEngine.Random.Range(0.55f, 4.45f));
					
					// Positions step 5.1 world units per cell from StartCorner along x and z; y
					// keeps the corner's height.
					DiamondObject[ (int)counter, (int)counter_1 ] = (GameObject)Instantiate(DiamondPrefab, new Vector3(StartCorner.transform.position.x + counter*ArrayStep_X,StartCorner.transform.position.y,StartCorner.transform.position.z + counter_1*ArrayStep_Z), Quaternion.identity);
					
					DiamondObject_script[ (int)counter, (int)counter_1 ]  = (Diamond_Single)DiamondObject[ (int)counter, (int)counter_1 ].GetComponent("Diamond_Single");
					
					DiamondObject_script[ (int)counter, (int)counter_1 ].MyPlace(counter,counter_1,DiamondColor[ (int)counter, (int)counter_1 ]);
					
					// Uses Diamond_Single's main_cross_script field, not the main_diamond_script
					// field that the plain board sets.
					DiamondObject_script[ (int)counter, (int)counter_1 ].main_cross_script = this;
		
				}
			}
	
	}
	
	/// <summary>
	/// myDiamond is the colour, myX and myY are the cell, and SmoothCriminal is the player number
	/// from 1 to 4.
	/// </summary>
	public void ComboCheck(float myDiamond, float myX, float myY, float SmoothCriminal){
	
	 // The cell is zeroed first, so later checks no longer find it matching its old colour.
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
	 
	 // The four cleared 7 by 7 corner blocks are left out of the 400 cells: 204 actual diamonds.
	 if(diamonds_destroyed >= rows_x * rows_y - 4 * 7 * 7)
	 {RoundEnded();}
	 
	 // An arm cell next to a corner block sees 0 there, so combos stay inside the plus shape.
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
	/// Only logs the end of the round.
	/// </summary>
	void RoundEnded(){
	
	Debug.Log("ROUND ENDED!!!");
	
	}
	
}
