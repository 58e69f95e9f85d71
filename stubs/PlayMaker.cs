// Stand-in for PlayMaker's PlayMakerFSM: events sent to the state machine are recorded and printed.
// The state machines themselves (the score screen's stars, the robots' driving) are scene data and
// are not rebuilt.
using System.Collections.Generic;
using UnityEngine;

public class PlayMakerFSM : MonoBehaviour
{
	readonly HutongGames.PlayMaker.Fsm fsm = new HutongGames.PlayMaker.Fsm();
	public HutongGames.PlayMaker.Fsm Fsm { get { return fsm; } }
}

namespace HutongGames.PlayMaker
{
	public class Fsm
	{
		public readonly List<string> Events = new List<string>();
		public void Event(string name) { Events.Add(name); Host.Print("[fsm] " + name); }
	}
}
