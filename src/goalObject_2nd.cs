/// <summary>
/// Reports the first player to touch this object to RealGoal. On a collision with an object named
/// Player1 to Player4, it stores that player's number in winner_numb and clears no_winners so later
/// hits do nothing. It then passes the number to RealGoal.secondaryGoalObject.
/// </summary>
[System.Serializable]
public class goalObject_2nd : UnityEngine.MonoBehaviour
{
public goalObject RealGoal;

public bool no_winners;

public float winner_numb;
public virtual void Start () {
no_winners = true;
}

public virtual void Update () {
}

/// <summary>
/// A collision with any other name is only logged and leaves no_winners true, so a later player hit
/// can still count.
/// </summary>
public virtual void OnCollisionEnter ( UnityEngine.Collision winner  ) {
if (no_winners)
{
UnityEngine.Debug.Log ("Someone Entered 2ndaryWinZone");
UnityEngine.Debug.Log ( winner.gameObject.name );
if (winner.gameObject.name == "Player1")
{
no_winners = false;
winner_numb = 1;
RealGoal.secondaryGoalObject ( winner_numb );
}
else
{
if (winner.gameObject.name == "Player2")
{
no_winners = false;
winner_numb = 2;
RealGoal.secondaryGoalObject ( winner_numb );
}
else
{
if (winner.gameObject.name == "Player3")
{
no_winners = false;
winner_numb = 3;
RealGoal.secondaryGoalObject ( winner_numb );
}
else
{
if (winner.gameObject.name == "Player4")
{
no_winners = false;
winner_numb = 4;
RealGoal.secondaryGoalObject ( winner_numb );
}
}
}
}
}
}
public virtual void Main () {
}
}
