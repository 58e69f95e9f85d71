/*
 * Lays out an 11 by 7 board with a fixed pattern of empty cells, gives the other cells random
 * colours 1 to 4, and places bomb prefabs on a random share of them. RandomLevel is drawn once in
 * Start and sets how likely a bomb is. No diamond prefab is created here, but ComboCheck keeps the
 * same scoring and neighbour logic as the plain board.
 */
using System;
using UnityEngine;

[Serializable]
public class Diamond_Main_Bomb : MonoBehaviour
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
	/// <summary>
	/// Rounded from 0.55 to 3.49, so the result is 1, 2 or 3; it is the upper bound of every bomb
	/// roll on this board.
	/// </summary>
	public float RandomLevel;
	
	public float ArrayStep_X;
	public float ArrayStep_Y;
	public float ArrayStep_Z;
	
	
	/// <summary>
	/// Roll for each cell; a result of 1 means no bomb.
	/// </summary>
	public	float BombRandomFactor;
	public	GameObject BombPrefab;
	
	void Start () {
	
	// Drawn before the grid is built, because InstantiateDiamonds reads it.
	RandomLevel = Mathf.Round(UnityEngine.Random.Range(0.55f, 3.49f));
	
	 rows_x = 11;
	 rows_y = 7;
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
	
		ArrayStep_X = 6.4f;
		ArrayStep_Y = 0;
		ArrayStep_Z = 6.45f;	
		
		
		for(float counter = 1; counter <= rows_x ; counter += 1){
		
			for(float counter_1 = 1; counter_1 <= rows_y ; counter_1 += 1){
					
					// The nested ifs form an AND: cells with y in {2,4,6} and x in {2,4,6,8,10}
					// stay empty, a 5 by 3 lattice of 15 holes.
					if(counter_1 == 2 || counter_1 == 4 || counter_1 == 6)
					if(counter == 2 || counter == 4 || counter == 6 || counter == 8 || counter == 10)
					{
					DiamondColor[ (int)counter, (int)counter_1 ] = 0;
					continue;
					}
					
					
					// Clears the 2 by 2 corner blocks, where y is in {1,2,6,7} and x is in
					// {1,2,10,11}. That is 16 cells, but (2,2), (2,6), (10,2) and (10,6) were
					// already skipped above, so 12 more cells become empty and 50 of the 77 cells
					// get a colour.
					if(counter_1 == 1 || counter_1 == 2 || counter_1 == 6 || counter_1 == 7)
					if(counter == 1 || counter == 2 || counter == 10 || counter == 11)
					{
					DiamondColor[ (int)counter, (int)counter_1 ] = 0;
					continue;
					}
					
					
					
					
					
					
					// Rounding a value in 0.55 to 4.45 gives colours 1 to 4.
					DiamondColor[ (int)counter, (int)counter_1 ] = Mathf.Round(UnityEngine.Random.Range(0.55f, 4.45f));
					
					
					
					// With RandomLevel 1 the roll lies in 0.55 to 1.5 and almost always rounds to
					// 1, so there are hardly any bombs. With 2, about half the coloured cells get
					// a bomb, and with 3 about two thirds do.
					BombRandomFactor = Mathf.Round(UnityEngine.Random.Range(0.55f, RandomLevel+0.50f));
					if(BombRandomFactor == 1){
					continue;
					}
					else{
						// Bombs use the 6.4 by 6.45 spacing from StartCorner; the instance is not
						// kept in any array.
						Instantiate(BombPrefab, new Vector3(StartCorner.transform.position.x + counter*ArrayStep_X,StartCorner.transform.position.y,StartCorner.transform.position.z + counter_1*ArrayStep_Z), Quaternion.identity);
						
					}		
					
				}
			}
	
	}
	
	/// <summary>
	/// The arguments mean the same as on the plain board: colour, cell, and player 1 to 4.
	/// </summary>
	public void ComboCheck(float myDiamond, float myX, float myY, float SmoothCriminal){
	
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
	 
	 // The target 11*7 also counts the cells that stay empty.
	 if(diamonds_destroyed >= rows_x * rows_y)
	 {RoundEnded();}
	 
	 // The padded border and the empty pattern cells hold 0, so they never match a colour from 1
	 // to 4.
	 if(DiamondColor[ (int)(myX + 1) , (int)myY ] == myDiamond){
	 DiamondObject_script[ (int)(myX + 1) , (int)myY ].ComboHit(SmoothCriminal);}
	 if(DiamondColor[ (int)(myX - 1) , (int)myY ] == myDiamond)
	 {DiamondObject_script[ (int)(myX - 1) , (int)myY ].ComboHit(SmoothCriminal);}
	 if(DiamondColor[ (int)myX , (int)(myY + 1) ] == myDiamond)
	 {DiamondObject_script[ (int)myX , (int)(myY + 1) ].ComboHit(SmoothCriminal);}
	 if(DiamondColor[ (int)myX , (int)(myY - 1) ] == myDiamond)
	 {DiamondObject_script[ (int)myX , (int)(myY - 1) ].ComboHit(SmoothCriminal);}
	
	}
	
	
	
	void RoundEnded(){
	
	Debug.Log("ROUND ENDED!!!");
	
	}
	
}
