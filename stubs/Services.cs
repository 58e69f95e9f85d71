// Stand-ins for the game's two platform services, each a component on a tagged scene object that
// keeps itself across loads. GameCenterReceiver ("GAMECENTER") takes the achievements and the
// diamonds leaderboard; StoreReceiver ("IAP_COMM") takes the store start and the ads. No service
// is reached: what they receive is recorded and printed. The store always answers "not purchased"
// and sets nothing.
using System.Collections.Generic;
using UnityEngine;

public class GameCenterReceiver : MonoBehaviour
{
	public readonly List<string> Received = new List<string>();
	void Awake() { DontDestroyOnLoad(this); }
	void Record(string what) { Received.Add(what); Host.Print("[game centre] " + what); }
	void Achievement1() { Record("Achievement1"); }
	void Achievement2() { Record("Achievement2"); }
	void Achievement3() { Record("Achievement3"); }
	void Achievement4() { Record("Achievement4"); }
	void Achievement5() { Record("Achievement5"); }
	void Achievement6() { Record("Achievement6"); }
	void Achievement7() { Record("Achievement7"); }
	void Achievement8() { Record("Achievement8"); }
	void Achievement9() { Record("Achievement9"); }
	void UpdateDiamondsLeaderboard(int total) { Record("UpdateDiamondsLeaderboard " + total); }
}

public class StoreReceiver : MonoBehaviour
{
	public readonly List<string> Received = new List<string>();
	void Awake() { DontDestroyOnLoad(this); }
	void Record(string what) { Received.Add(what); Host.Print("[store] " + what); }
	void StartUnibill() { Record("StartUnibill: not purchased"); }
	void ShowAdd() { Record("ShowAdd: ad shown"); }
}
