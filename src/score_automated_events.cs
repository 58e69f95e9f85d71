/// <summary>
/// On Start, reads previous_winner from the component on the object named Game_stats. It sends the
/// matching winnerfound_1 to winnerfound_4 event to ScorePlayMaker's state machine, and any other
/// value is only logged.
/// </summary>
[System.Serializable]
public class score_automated_events : UnityEngine.MonoBehaviour
{
public Game_stats game_stats_script;

public int PreviousWinner;

public PlayMakerFSM ScorePlayMaker;
public virtual void Start () {
Automated_score_events (  );
}

public virtual void Update () {
}
/// <summary>
/// ScorePlayMaker must already be assigned when Start runs, because this method uses it without
/// looking it up.
/// </summary>
public virtual void Automated_score_events () 
{
UnityEngine.GameObject game_stats_object = UnityEngine.GameObject.Find ( "Game_stats" );
game_stats_script = ( ( Game_stats )( game_stats_object.GetComponent ( typeof ( Game_stats ) ) ) );
PreviousWinner = game_stats_script.previous_winner;
if (PreviousWinner == 1)
{
ScorePlayMaker.Fsm.Event ( "winnerfound_1" );
}
else
{
if (PreviousWinner == 2)
{
ScorePlayMaker.Fsm.Event ( "winnerfound_2" );
}
else
{
if (PreviousWinner == 3)
{
ScorePlayMaker.Fsm.Event ( "winnerfound_3" );
}
else
{
if (PreviousWinner == 4)
{
ScorePlayMaker.Fsm.Event ( "winnerfound_4" );
}
else
{
UnityEngine.Debug.Log ("Something went wrong in score_automated_events.js");
}
}
}
}
}

public virtual void Main () {
// Looks up the state machine on the object named PlayMaker_Autoevents. Start does not call this
// method.
ScorePlayMaker = UnityEngine.GameObject.Find ( "PlayMaker_Autoevents" ).GetComponent < PlayMakerFSM > (  );
}
}
