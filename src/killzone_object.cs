/// <summary>
/// Decides who won a round and shows it. Players falling into this trigger are marked in
/// deadplayers, and when three of the four are out the remaining one wins. secondaryGoalObject
/// gives a second way to name a winner. Either path clears no_winners, so only one winner is ever
/// taken. After a five-second wait, Camera_And_Goal points the camera at the winner, fills and
/// animates the two winner labels, and reports the level and winner to Game_stats. LapCounter, in
/// the same file, counts laps from side and middle checkpoints.
/// </summary>
[System.Serializable]
public class killzone_object : UnityEngine.MonoBehaviour
{
/// <summary>
/// Holds a boxed int from whatlevel. It stays null if the scene name is not one of level_0 to
/// level_24.
/// </summary>
public object won_level;

public float winner_numb;

public float winningTime;

public float winnersPushCount;

public float p1_push_count;

public float p2_push_count;

public float p3_push_count;

public float p4_push_count;

public UnityEngine.GameObject winner1_partcl_prefab;

public UnityEngine.Transform Inst_point;

private float waitTimeSecs = 10;

public bool no_winners = true;

public float timetrack;

public UILabel WinnerLabel1;

public UILabel WinnerLabel2;

public UnityEngine.GameObject WinnerLabel1_root;

public UnityEngine.GameObject WinnerLabel2_root;

public UnityEngine.GameObject WinnerBG1;

public UnityEngine.GameObject WinnerBG2;

public string WinnerString;

public float labelHeight;

public midpoint midpoint_script;

public checkAIstates checkAIstates_script;

/// <summary>
/// Sized 5 in Start so players 1 to 4 index it directly; index 0 is never read. A value of 1 means
/// that player fell in, and 0 means still alive.
/// </summary>
public float[] deadplayers;

public float deadCount;

public RC_Charger RControl_script;
/// <summary>
/// Start needs objects tagged WinnerLabel1, WinnerLabel2, WinnerBG1, WinnerBG2 and RemoteControl,
/// each carrying the component it casts to. Otherwise a null lookup is dereferenced here.
/// </summary>
public virtual void Start () {
deadplayers = new float[5];
labelHeight = 150;
WinnerLabel1_root = UnityEngine.GameObject.FindWithTag ( "WinnerLabel1" );
WinnerLabel2_root = UnityEngine.GameObject.FindWithTag ( "WinnerLabel2" );
WinnerLabel1 = ( ( UILabel )( WinnerLabel1_root.GetComponent ( "UILabel" ) ) );
WinnerLabel2 = ( ( UILabel )( WinnerLabel2_root.GetComponent ( "UILabel" ) ) );
WinnerLabel1.text = " ";
WinnerLabel2.text = " ";
WinnerBG1 = UnityEngine.GameObject.FindWithTag ( "WinnerBG1" );
WinnerBG2 = UnityEngine.GameObject.FindWithTag ( "WinnerBG2" );
// Zero scale hides both backgrounds until GiveTime grows them.
WinnerBG1.transform.localScale = new UnityEngine.Vector3 ( 0, 0, 0 );
WinnerBG2.transform.localScale = new UnityEngine.Vector3 ( 0, 0, 0 );
WinnerBG1.transform.localPosition = new UnityEngine.Vector3 ( 0, labelHeight, 0 );
WinnerBG2.transform.localPosition = new UnityEngine.Vector3 ( 0, -labelHeight, 0 );
// The labels start 1000 units off to the right and left, so the MoveTo tweens in GiveTime slide
// them in to x 0.
WinnerLabel1_root.transform.localPosition = new UnityEngine.Vector3 ( 1000, labelHeight, 0 );
WinnerLabel2_root.transform.localPosition = new UnityEngine.Vector3 ( -1000, -labelHeight, 0 );
p1_push_count = 0;
p2_push_count = 0;
p3_push_count = 0;
p4_push_count = 0;
whatlevel (  );
RControl_script = ( ( RC_Charger )( UnityEngine.GameObject.FindWithTag ( "RemoteControl" ).GetComponent ( typeof ( RC_Charger ) ) ) );
}

public virtual void Update () {
}

public virtual void GiveTime () {
// Scales the time since the level loaded. For example, 60 s gives 0.1666 * 60 - 5 = 4.996, which
// the labels show as Round(499.6) / 100 = 5.
timetrack = 0.1666f * UnityEngine.Time.timeSinceLevelLoad - 5;
// If winner_numb is outside 1 to 4, WinnerString keeps its earlier value.
if (winner_numb == 1)
{
WinnerString = "RED";
}
else
{
if (winner_numb == 2)
{
WinnerString = "BLUE";
}
else
{
if (winner_numb == 3)
{
WinnerString = "GREEN";
}
else
{
if (winner_numb == 4)
{
WinnerString = "ORANGE";
}
}
}
}
WinnerLabel1.text = WinnerString + " - " + UnityEngine.Mathf.Round ( 100 * timetrack ) / 100 + " sec - DashCount: " + winnersPushCount;
WinnerLabel2.text = WinnerString + " - " + UnityEngine.Mathf.Round ( 100 * timetrack ) / 100 + " sec - DashCount: " + winnersPushCount;
// Width is set to 1500 with zero height first, so the five-second ScaleTo only grows the height up
// to 125.
WinnerBG1.transform.localScale = new UnityEngine.Vector3 ( 1500, 0, 0 );
WinnerBG2.transform.localScale = new UnityEngine.Vector3 ( 1500, 0, 0 );
iTween.ScaleTo ( WinnerBG1, new System.Collections.Hashtable(  ) { { "scale", new UnityEngine.Vector3 ( 1500, 125, 0 ) }, { "time", 5 }, { "islocal", true }, { "easetype", "easeOutCubic" } } );
iTween.ScaleTo ( WinnerBG2, new System.Collections.Hashtable(  ) { { "scale", new UnityEngine.Vector3 ( 1500, 125, 0 ) }, { "time", 5 }, { "islocal", true }, { "easetype", "easeOutCubic" } } );
// The labels wait 3 s, then move over 10 s, while the backgrounds are still growing.
iTween.MoveTo ( WinnerLabel1_root, new System.Collections.Hashtable(  ) { { "position", new UnityEngine.Vector3 ( 0, labelHeight, 0 ) }, { "time", 10 }, { "islocal", true }, { "delay", 3 } } );
iTween.MoveTo ( WinnerLabel2_root, new System.Collections.Hashtable(  ) { { "position", new UnityEngine.Vector3 ( 0, -labelHeight, 0 ) }, { "time", 10 }, { "islocal", true }, { "delay", 3 } } );
}

public virtual void DisplayWinData () {
GiveTime (  );
}

/// <summary>
/// Maps the scene name to a level number by exact string match. The result is passed to Game_stats
/// in GoalHappened.
/// </summary>
public virtual void whatlevel () {
if (UnityEngine.Application.loadedLevelName == "level_0")
{
won_level = 0;
}
else
{
if (UnityEngine.Application.loadedLevelName == "level_1")
{
won_level = 1;
}
else
{
if (UnityEngine.Application.loadedLevelName == "level_2")
{
won_level = 2;
}
else
{
if (UnityEngine.Application.loadedLevelName == "level_3")
{
won_level = 3;
}
else
{
if (UnityEngine.Application.loadedLevelName == "level_4")
{
won_level = 4;
}
else
{
if (UnityEngine.Application.loadedLevelName == "level_5")
{
won_level = 5;
}
else
{
if (UnityEngine.Application.loadedLevelName == "level_6")
{
won_level = 6;
}
else
{
if (UnityEngine.Application.loadedLevelName == "level_7")
{
won_level = 7;
}
else
{
if (UnityEngine.Application.loadedLevelName == "level_8")
{
won_level = 8;
}
else
{
if (UnityEngine.Application.loadedLevelName == "level_9")
{
won_level = 9;
}
else
{
if (UnityEngine.Application.loadedLevelName == "level_10")
{
won_level = 10;
}
else
{
if (UnityEngine.Application.loadedLevelName == "level_11")
{
won_level = 11;
}
else
{
if (UnityEngine.Application.loadedLevelName == "level_12")
{
won_level = 12;
}
else
{
if (UnityEngine.Application.loadedLevelName == "level_13")
{
won_level = 13;
}
else
{
if (UnityEngine.Application.loadedLevelName == "level_14")
{
won_level = 14;
}
else
{
if (UnityEngine.Application.loadedLevelName == "level_15")
{
won_level = 15;
}
else
{
if (UnityEngine.Application.loadedLevelName == "level_16")
{
won_level = 16;
}
else
{
if (UnityEngine.Application.loadedLevelName == "level_17")
{
won_level = 17;
}
else
{
if (UnityEngine.Application.loadedLevelName == "level_18")
{
won_level = 18;
}
else
{
if (UnityEngine.Application.loadedLevelName == "level_19")
{
won_level = 19;
}
else
{
if (UnityEngine.Application.loadedLevelName == "level_20")
{
won_level = 20;
}
else
{
if (UnityEngine.Application.loadedLevelName == "level_21")
{
won_level = 21;
}
else
{
if (UnityEngine.Application.loadedLevelName == "level_22")
{
won_level = 22;
}
else
{
if (UnityEngine.Application.loadedLevelName == "level_23")
{
won_level = 23;
}
else
{
if (UnityEngine.Application.loadedLevelName == "level_24")
{
won_level = 24;
}
}
}
}
}
}
}
}
}
}
}
}
}
}
}
}
}
}
}
}
}
}
}
}
}
}

/// <summary>
/// Recounts every slot each call, so a player entering twice is not counted twice. winner_numb ends
/// as the last index still 0. For example, with slots 1 to 4 = 1, 0, 1, 1, deadCount is 3 and
/// winner_numb is 2.
/// </summary>
public virtual void checkWinners () {
if (no_winners)
{
deadCount = 0;
int index = 1;
while (index < 5)
{
if (deadplayers[index] == 1)
{
deadCount += 1;
}
else
{
if (deadplayers[index] == 0)
{
winner_numb = index;
}
}
++ index;
}
// Only exactly three out starts the win. With fewer, nothing happens, and the fourth player
// falling never triggers it because no_winners is already false.
if (deadCount == 3)
{
no_winners = false;
StartCoroutine ( Camera_And_Goal (  ) );
}
}
}

/// <summary>
/// Entries are logged even after a winner is found. Only the names Player1 to Player4 are handled
/// while no_winners is true.
/// </summary>
public virtual void OnTriggerEnter ( UnityEngine.Collider other  ) {
UnityEngine.Debug.Log ("Someone Entered KillZone");
UnityEngine.Debug.Log ( other.gameObject.name );
if (no_winners)
{
if (other.gameObject.name == "Player1")
{
// Zeroes that player's p1_push value on RC_Charger. Then it stops the camera midpoint from
// following player 1 and disables that player's buttons, before marking them out.
RControl_script.p1_push = 0;
StartCoroutine ( midpoint_script.dontfollow ( 1 ) );
checkAIstates_script.DisableP1Buttons (  );
deadplayers[1] = 1;
checkWinners (  );
}
else
{
if (other.gameObject.name == "Player2")
{
RControl_script.p2_push = 0;
StartCoroutine ( midpoint_script.dontfollow ( 2 ) );
checkAIstates_script.DisableP2Buttons (  );
deadplayers[2] = 1;
checkWinners (  );
}
else
{
if (other.gameObject.name == "Player3")
{
RControl_script.p3_push = 0;
StartCoroutine ( midpoint_script.dontfollow ( 3 ) );
checkAIstates_script.DisableP3Buttons (  );
deadplayers[3] = 1;
checkWinners (  );
}
else
{
if (other.gameObject.name == "Player4")
{
RControl_script.p4_push = 0;
StartCoroutine ( midpoint_script.dontfollow ( 4 ) );
checkAIstates_script.DisableP4Buttons (  );
deadplayers[4] = 1;
checkWinners (  );
}
}
}
}
}
}

/// <summary>
/// Lets another script name the winner directly. It is ignored once any winner exists, and clearing
/// no_winners here also stops checkWinners.
/// </summary>
public virtual void secondaryGoalObject ( float w_n ) {
if (no_winners)
{
no_winners = false;
winner_numb = w_n;
StartCoroutine ( Camera_And_Goal (  ) );
}
}

/// <summary>
/// Runs at most once, because both callers clear no_winners before starting it.
/// </summary>
public virtual System.Collections.IEnumerator Camera_And_Goal () {
// The five-second pause comes before the camera change, so winnersPushCount is read from
// RC_Charger only after the wait.
yield return new UnityEngine.WaitForSeconds ( 5 );
midpoint_script.followState = winner_numb;
midpoint_script.Winner_And_Camera (  );
if (winner_numb == 1)
{
winnersPushCount = RControl_script.p1_push_count;
}
else
{
if (winner_numb == 2)
{
winnersPushCount = RControl_script.p2_push_count;
}
else
{
if (winner_numb == 3)
{
winnersPushCount = RControl_script.p3_push_count;
}
else
{
if (winner_numb == 4)
{
winnersPushCount = RControl_script.p4_push_count;
}
}
}
}
// The labels are filled before the result is sent to Game_stats.
DisplayWinData (  );
GoalHappened (  );
}

public virtual void GoalHappened () {
UnityEngine.Debug.Log ("Goal Happened");
// Needs an object named Game_stats with a Game_stats component. won_level may still be null if the
// scene name was unmatched.
UnityEngine.GameObject game_stats_object = UnityEngine.GameObject.Find ( "Game_stats" );
Game_stats Game_stats_script = ( ( Game_stats )( game_stats_object.GetComponent ( typeof ( Game_stats ) ) ) );
StartCoroutine ( Game_stats_script.LevelWasPlayed ( won_level, winner_numb ) );
}

public virtual void Main () {
}
}
/// <summary>
/// Counts a lap when MidActive is called after both side checkpoints have been passed since the
/// last middle pass.
/// </summary>
[System.Serializable]
public class LapCounter : UnityEngine.MonoBehaviour
{
public bool RightSide;

/// <summary>
/// LeftSide starts true, so the first lap needs only RightSideActive before MidActive.
/// </summary>
public bool LeftSide = true;

public float MaxLaps = 5;

public float playerlaps;
public virtual void Start () {
}

public virtual void RightSideActive () {
RightSide = true;
}

public virtual void LeftSideActive () {
LeftSide = true;
}

/// <summary>
/// Both flags reset on every middle pass, counted or not. For example, calling RightSideActive then
/// MidActive from the start gives playerlaps 1, but a second MidActive right after adds nothing.
/// </summary>
public virtual void MidActive () {
if (RightSide && LeftSide)
{
playerlaps += 1;
RightSide = false;
LeftSide = false;
// Exact equality, so PlayerWon is called once, when playerlaps reaches MaxLaps (5 by default).
if (playerlaps == MaxLaps)
{
PlayerWon (  );
}
}
else
{
RightSide = false;
LeftSide = false;
}
}

public virtual void Update () {
}

public virtual void PlayerWon () {
}

public virtual void Main () {
}
}
