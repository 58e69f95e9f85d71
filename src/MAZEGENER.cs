/*
 * Builds a random 6 by 4 maze out of wall prefabs. Start clears the grid and begins a random walk
 * at cell (1,1). GenerateMazeRoom carves one step at a time and recurses through SuccessStep, and
 * findNewPath restarts the walk from an earlier cell after a dead end or after reaching the far
 * corner. BuildTheWalls places walls once RoomCount reaches MaxRooms or no restart cell is left.
 * roomNumber is the shared state, and a cell counts as unvisited while all four of its flags are
 * zero.
 */
using System;
using UnityEngine;

[Serializable]
public class MAZEGENER : MonoBehaviour
{
    public goalObject RealGoal;
    public GameObject StartCorner;
    public GameObject EndCorner;
    public float rows_x;
    public float rows_y;
	public float RoomCount;
    public float MaxRooms;
    public float points_pl1;
    public float points_pl2;
    public float points_pl3;
    public float points_pl4;
    public float diamonds_destroyed;
    public float RandomLevel;
    /// <summary>
    /// Indexed [x, y] with a ring of border cells at index 0 and at rows + 1. Each flag marks an
    /// open side: x toward +y, y toward +x, z toward −y, w toward −x.
    /// </summary>
    public Vector4[,] roomNumber;
	public GameObject WallVertPrefab;
	public GameObject WallHorzPrefab;
	public GameObject WallCornerPrefab;
    public GameObject WallVertBreackable;
    public GameObject WallHorzBreackable;
    public GameObject WallVertNONB;
    public GameObject WallHorzNONB;
    /// <summary>
    /// Mode 1 gives solid walls on closed sides only. Mode 2 adds breakable walls in the openings.
    /// Mode 3 ignores the maze and uses breakable walls everywhere except the far edges.
    /// </summary>
    public float MazeMode;

	public bool Next;
	public bool DeadEnd;
    public int Direction;
	/// <summary>
	/// The side of the current cell the walk came in through, using the same 1 to 4 order as the
	/// flags; 0 means there is no entry side, as on a fresh start.
	/// </summary>
	public int previousRoom;
	/// <summary>
	/// Counts the directions tried for the current step; four failures mean a dead end.
	/// </summary>
	public int TryOut;
	public int currentY;
	public int currentX;
	public float FromTheCentre;
	public float ArrayStep_X;
	public float ArrayStep_Y;
	public float ArrayStep_Z;
    public float BombRandomFactor;
	public GameObject BombPrefab;

    

    public void Start()
    {
        // Rounding a value from 0.55 to 3.49 yields 1, 2 or 3 with near-equal odds.
        MazeMode = Mathf.Round(UnityEngine.Random.Range(0.55f,3.49f));

        rows_x = 6;
        rows_y = 4;

        // 6 × 4 cells plus one gives 25.
        MaxRooms = (rows_x * rows_y) +1;
		RoomCount = 0;
		points_pl1 = 0;
    	points_pl2 = 0;
    	points_pl3 = 0;
    	points_pl4 = 0;
		diamonds_destroyed=0;
        // 8 × 6 including the border ring, so neighbour checks on edge cells stay in range.
        roomNumber = new Vector4[(int)rows_x+2, (int)rows_y+2];

        
		ResetDiamondList();
		
		currentX = 1;
		currentY = 1;
		previousRoom=0;

		GenerateMazeRoom();


	}
    
	public void GenerateMazeRoom()
    {

    	
        // Rounding a value from 0.51 to 4.49 gives each direction, 1 to 4, roughly equal odds.
        Direction = (int)Mathf.Round(UnityEngine.Random.Range(0.51f,4.49f));
		TryOut = 0;
		// The loop runs only while Next is false; SuccessStep clears it before each new step.
		while (Next == false)
        {

            if (Direction == 1)
            {
                // Direction 1 moves toward +y, so the target must not lie past row rows_y and must
                // still be unvisited.
                if ((currentY + 1) != (rows_y + 1) && roomNumber[currentX, currentY + 1] == new Vector4(0,0,0,0))
                {
                    // Opens the exit side, then the side the walk arrived through, so the cell
                    // becomes nonzero and counts as visited.
                    roomNumber[currentX, currentY].x = 1;
                if (previousRoom == 1)
                    {
                        roomNumber[currentX, currentY].x = 1;
                    }
                    else if(previousRoom == 2)
                    {
                            roomNumber[currentX, currentY].y = 1;
                    } 
                    else if(previousRoom == 3)
                    {
                            roomNumber[currentX, currentY].z = 1;
                    }
                    else if(previousRoom == 4)
                    {
                            roomNumber[currentX, currentY].w = 1;
                    }


                    currentY = currentY + 1;
					// The new cell is entered through its −y side, which is flag z.
					previousRoom=3;
                    Next = true;

                }
                else
                {
                    // A blocked direction turns to the next one, and direction 4 wraps back to 1.
                    Direction = Direction + 1;
					TryOut=TryOut+1;
                }
            }
            else if (Direction == 2)
            {
                if ((currentX + 1) != (rows_x + 1) && roomNumber[currentX + 1, currentY] == new Vector4(0,0,0,0))
                {
                    roomNumber[currentX, currentY].y = 1;
                if (previousRoom == 1)
                    {
                        roomNumber[currentX, currentY].x = 1;
                    }
                    else if(previousRoom == 2)
                    {
                            roomNumber[currentX, currentY].y = 1;
                    } 
                    else if(previousRoom == 3)
                    {
                            roomNumber[currentX, currentY].z = 1;
                    }
                    else if(previousRoom == 4)
                    {
                            roomNumber[currentX, currentY].w = 1;
                    }

                    currentX = currentX + 1;
					previousRoom=4;
                    Next = true;
                }
                else
                {
                    Direction = Direction + 1;
					TryOut=TryOut+1;
                }
            }
            else if (Direction == 3)
            {
                if ((currentY - 1) != 0 && roomNumber[currentX, currentY - 1] == new Vector4(0,0,0,0))
                {
                    roomNumber[currentX, currentY].z = 1;
                if (previousRoom == 1)
                    {
                        roomNumber[currentX, currentY].x = 1;
                    }
                    else if(previousRoom == 2)
                    {
                            roomNumber[currentX, currentY].y = 1;
                    } 
                    else if(previousRoom == 3)
                    {
                            roomNumber[currentX, currentY].z = 1;
                    }
                    else if(previousRoom == 4)
                    {
                            roomNumber[currentX, currentY].w = 1;
                    }
                    currentY = currentY - 1;
					previousRoom=1;
                    Next = true;
                }
                else
                {
                    Direction = Direction + 1;
					TryOut=TryOut+1;
                }
            }
            else if (Direction == 4)
            {
                if ((currentX - 1) != 0 && roomNumber[currentX - 1, currentY] == new Vector4(0,0,0,0))
                {
                    roomNumber[currentX, currentY].w = 1;
                if (previousRoom == 1)
                    {
                        roomNumber[currentX, currentY].x = 1;
                    }
                    else if(previousRoom == 2)
                    {
                            roomNumber[currentX, currentY].y = 1;
                    } 
                    else if(previousRoom == 3)
                    {
                            roomNumber[currentX, currentY].z = 1;
                    }
                    else if(previousRoom == 4)
                    {
                            roomNumber[currentX, currentY].w = 1;
                    }
                    currentX = currentX - 1;
					previousRoom=2;
                    Next = true;
                }
                else
                {
                    Direction = 1;
					TryOut=TryOut+1;
                }
            }

            // Example: at the start cell (1,1) with Direction 3, y − 1 is 0 so it fails. Direction
            // 4 fails on x − 1 = 0. Direction 1 succeeds if (1,2) is free, leaving TryOut at 2.
            if (TryOut >= 4)
            {
                Next = true;
                DeadEnd = true;
            }
        }

        if (DeadEnd != true)
        {
            RoomCount = RoomCount +1;
            // (6,4) is the far corner. The walk opens its entry side and stops there instead of
            // stepping on, then continues from elsewhere unless the count is reached.
            if (currentX == 6 && currentY == 4)
            {
                if (previousRoom == 1)
                    {
                        roomNumber[currentX, currentY].x = 1;
                    }
                    else if(previousRoom == 2)
                    {
                            roomNumber[currentX, currentY].y = 1;
                    } 
                    else if(previousRoom == 3)
                    {
                            roomNumber[currentX, currentY].z = 1;
                    }
                    else if(previousRoom == 4)
                    {
                            roomNumber[currentX, currentY].w = 1;
                    }
                TryOut = 0;
            
                if (RoomCount >= MaxRooms)
				{
                    SafetyCheck();
					BuildTheWalls();
                }
				else
                {
                    findNewPath();
                }
                
            }
            else
            {
                TryOut = 0;
                SuccessStep();
            }
        }

        else
        {
            // A dead end still counts as a room and gets its entry side opened before the walk
            // restarts.
            RoomCount = RoomCount +1;

            if (previousRoom == 1)
                    {
                        roomNumber[currentX, currentY].x = 1;
                    }
                    else if(previousRoom == 2)
                    {
                            roomNumber[currentX, currentY].y = 1;
                    } 
                    else if(previousRoom == 3)
                    {
                            roomNumber[currentX, currentY].z = 1;
                    }
                    else if(previousRoom == 4)
                    {
                            roomNumber[currentX, currentY].w = 1;
                    }
            TryOut = 0;
            
            if (RoomCount >= MaxRooms)
            {
                SafetyCheck();
                BuildTheWalls();
            }
			else
            {
                findNewPath();
            }
        }
    }

    /// <summary>
    /// Looks for the first room, column by column, whose right or upper neighbour is unvisited, and
    /// restarts the walk from it; setting the counters to 999 ends both loops. With no such room
    /// left, every room is visited and the walls are built.
    /// </summary>
    public void findNewPath()
    {
		bool found = false;
		for (float i = 1; i <= rows_x; i++)
        {
			for (float j = 1; j <= rows_y; j++)
            {
				// When i is rows_x, index i + 1 is the border column, which is always zero; the i
				// != rows_x test rules that case out, and j != rows_y does the same for rows.
				if (roomNumber[(int)(i + 1), (int)(j)] == new Vector4(0,0,0,0) && i != rows_x)
			    {
				    currentX = (int)i;
				    currentY = (int)j;
					previousRoom=0;
					DeadEnd = false;
				    // Next is still true from the step that ended the walk, so this call skips the
				    // search loop. It counts the room and goes on through SuccessStep, which
				    // clears Next and walks on from here.
				    GenerateMazeRoom();
				    found = true;
				    i = 999;
				    j = 999;
				}
			    else if (roomNumber[(int)i, (int)(j + 1)] == new Vector4(0,0,0,0) && j != rows_y)
			    {
				    currentX = (int)i;
					currentY = (int)j;
					previousRoom=0;
					DeadEnd = false;
					GenerateMazeRoom();
					found = true;
					i = 999;
					j = 999;
				}
		    }
        }
		// found is true whenever a restart was made, so walls built by a nested call are not built
		// a second time here.
		if (!found)
		{
			SafetyCheck();
			BuildTheWalls();
		}
    }

    public void SuccessStep()
    {
        // diamonds_destroyed is zeroed in Start and not raised in this class; once it exceeds 50,
        // the walk stops here without building walls.
        if (diamonds_destroyed <= 50)
        {
            Next = false;
            DeadEnd = false;
            GenerateMazeRoom();
        }
    }

    public void SafetyCheck()
    {
        // The far corner is still blank if no walk reached it. Opening the +y side of (6,3) and
        // the +x side of (5,4) joins it to both neighbours.
        if (roomNumber[(int)rows_x, (int)rows_y] == new Vector4(0,0,0,0))
        {
        	roomNumber[(int)rows_x, (int)rows_y - 1].x = 1;
	        roomNumber[(int)rows_x - 1, (int)rows_y].y = 1;
	        roomNumber[(int)rows_x, (int)rows_y] = new Vector4(1,1,1,1);
        }
    }

    public void BuildTheWalls()
    {
		ArrayStep_X = 20;
		ArrayStep_Y = 0;
		ArrayStep_Z = 20;
		FromTheCentre = 10;
        // Only cells 1 to 6 by 1 to 4 are built, because the three continue branches skip every
        // index 0. Each cell places walls on its +x and +y sides only, with cells spaced 20 apart
        // and walls set 10 from the cell position.
        for (float i = 0; i <= rows_x; i++)
        {
			for (float j = 0; j <= rows_y; j++)
            {
                if(i == 0 && j == 0)
                {
                    continue;
                }
                else if (i == 0)
                {
                    continue;
                }
				else if (j == 0)
                {
                    continue;
                }


                if(MazeMode == 1)
                {
                    // y == 0 means the +x side is closed. Example with StartCorner at the origin,
                    // cell (2,3): this wall goes at (50, 0, 60), the +y wall at (40, 0, 70) and
                    // the corner piece at (50, 0, 70).
                    if (roomNumber[(int)i, (int)(j)].y == 0)
				    Instantiate(WallVertPrefab, new Vector3(StartCorner.transform.position.x + i * ArrayStep_X + FromTheCentre, StartCorner.transform.position.y, StartCorner.transform.position.z + j * ArrayStep_Z), Quaternion.identity);
                    if (roomNumber[(int)i, (int)(j)].x == 0)
				    Instantiate(WallHorzPrefab, new Vector3(StartCorner.transform.position.x + i * ArrayStep_X, StartCorner.transform.position.y, StartCorner.transform.position.z + j * ArrayStep_Z + FromTheCentre), Quaternion.identity);
                }
                else if(MazeMode == 2)
                {
                        // Solid walls go on closed sides and breakable ones where the maze has a
                        // passage.
                        if (roomNumber[(int)i, (int)(j)].y == 0)
				            Instantiate(WallVertPrefab, new Vector3(StartCorner.transform.position.x + i * ArrayStep_X + FromTheCentre, StartCorner.transform.position.y, StartCorner.transform.position.z + j * ArrayStep_Z), Quaternion.identity);
                        else
                        Instantiate(WallVertBreackable, new Vector3(StartCorner.transform.position.x + i * ArrayStep_X + FromTheCentre, StartCorner.transform.position.y, StartCorner.transform.position.z + j * ArrayStep_Z), Quaternion.identity);

                        if (roomNumber[(int)i, (int)(j)].x == 0)
				            Instantiate(WallHorzPrefab, new Vector3(StartCorner.transform.position.x + i * ArrayStep_X, StartCorner.transform.position.y, StartCorner.transform.position.z + j * ArrayStep_Z + FromTheCentre), Quaternion.identity);
                        else
                        Instantiate(WallHorzBreackable, new Vector3(StartCorner.transform.position.x + i * ArrayStep_X, StartCorner.transform.position.y, StartCorner.transform.position.z + j * ArrayStep_Z + FromTheCentre), Quaternion.identity);

                }
                else if(MazeMode == 3)
                {
                        // Solid walls go only on the far edges, i == rows_x and j == rows_y, with
                        // breakable ones everywhere inside.
                        if(i == rows_x)
				            Instantiate(WallVertPrefab, new Vector3(StartCorner.transform.position.x + i * ArrayStep_X + FromTheCentre, StartCorner.transform.position.y, StartCorner.transform.position.z + j * ArrayStep_Z), Quaternion.identity);
                        else
                        Instantiate(WallVertBreackable, new Vector3(StartCorner.transform.position.x + i * ArrayStep_X + FromTheCentre, StartCorner.transform.position.y, StartCorner.transform.position.z + j * ArrayStep_Z), Quaternion.identity);

                        if(j == rows_y)
				            Instantiate(WallHorzPrefab, new Vector3(StartCorner.transform.position.x + i * ArrayStep_X, StartCorner.transform.position.y, StartCorner.transform.position.z + j * ArrayStep_Z + FromTheCentre), Quaternion.identity);
                        else
                        Instantiate(WallHorzBreackable, new Vector3(StartCorner.transform.position.x + i * ArrayStep_X, StartCorner.transform.position.y, StartCorner.transform.position.z + j * ArrayStep_Z + FromTheCentre), Quaternion.identity);

                }


                // Corner pieces go only at interior junctions, not along the far edges.
                if(i != rows_x && j != rows_y)
				Instantiate(WallCornerPrefab, new Vector3(StartCorner.transform.position.x + i * ArrayStep_X + FromTheCentre, StartCorner.transform.position.y, StartCorner.transform.position.z + j * ArrayStep_Z + FromTheCentre), Quaternion.identity);

            }

        }


    }


	public void Update()
    {
    }



	public void ResetDiamondList()
    {
		// Clears the border ring too; the walk never moves onto border cells, so they stay zero
		// and act as visited-free guards.
		for (float i = 0; i <= rows_x + 1; i++)
        {
			for (float j = 0; j <= rows_y + 1; j++)
            {
		     roomNumber[(int)i, (int)j] = new Vector4(0,0,0,0);
		    }
        }
    }



			public void InstantiateDiamonds()
    {
		// The bomb grid spacing of 8 by 8.78 units differs from the wall grid's 20.
		ArrayStep_X = 8;
		ArrayStep_Y = 0;
		ArrayStep_Z = 8.78f;
        for (float i = 1; i <= rows_x; i++)
        {
            // There is one draw per column: a 1 skips all four rows of that column, and any other
            // value fills them. With RandomLevel 3 the range rounds to 1 for roughly a third of
            // columns; with RandomLevel 1 nearly every draw is 1.
            BombRandomFactor = Mathf.Round(UnityEngine.Random.Range(0.55f,RandomLevel+0.5f));
			for (float j = 1; j <= rows_y; j++)
            {
                
                if(BombRandomFactor == 1)
                {
                    continue;
                }
                else
                {
				Instantiate(BombPrefab, new Vector3(StartCorner.transform.position.x + i * ArrayStep_X, StartCorner.transform.position.y, StartCorner.transform.position.z + j * ArrayStep_Z), Quaternion.identity);
                }
		    }
        }
    }

    public void RoundEnded()
    {
    }

 

    public void Main()
    {
    }
}
