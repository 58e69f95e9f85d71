/*
 * Runs a timed start-light sequence. Start parks six light objects above their slots, then the
 * Lights coroutine slides each pair down in turn, hands control to the RC_Charger on the
 * "!RemoteControl" object, and finally destroys this object. The steps are separated by one random
 * whole-second delay chosen in Start. HIT_ZONE_BOOLEAN is a timing flag that the sequence clears
 * partway through.
 */
using UnityEngine; using System.Collections; using System.Runtime.InteropServices;
[System.Serializable]
public class StartLights : MonoBehaviour {
  public GameObject sl1_red_obj; public GameObject sl2_red_obj; public GameObject sl3_green_obj; public GameObject sl1b_red_obj; public GameObject sl2b_red_obj; public GameObject sl3b_green_obj;
  private float StartTime;
  /// <summary>
  /// Start overwrites this value, so 2 only holds until Start runs.
  /// </summary>
  private float WaitTime = 2f;
  private float HitZoneTime = 0.5f;
  public bool HIT_ZONE_BOOLEAN = true;
  public bool UseStartLights = true;
  public bool player1_start_lost; public bool player2_start_lost; public bool player3_start_lost; public bool player4_start_lost;
  public bool player1_start_won; public bool player2_start_won; public bool player3_start_won; public bool player4_start_won;
  public bool pressed;
  public float p1_charg; public float p2_charg; public float p3_charg; public float p4_charg;
  public virtual void Start() {
    // Each light starts 2 units up in local space, and the Count methods move it back to its local
    // origin.
    sl1_red_obj.transform.localPosition = new Vector3(0, 2, 0); sl2_red_obj.transform.localPosition = new Vector3(0, 2, 0); sl3_green_obj.transform.localPosition = new Vector3(0, 2, 0); sl1b_red_obj.transform.localPosition = new Vector3(0, 2, 0); sl2b_red_obj.transform.localPosition = new Vector3(0, 2, 0); sl3b_green_obj.transform.localPosition = new Vector3(0, 2, 0);
    // With int arguments Random.Range leaves out the upper bound, so WaitTime is 4, 5, 6 or 7. For
    // 5, the first pair drops at 2s, the second at 7s, green at 12s, bonuses at 17s and the
    // destroy at 17.5s.
    StartTime = 2; WaitTime = Random.Range(4, 8); HitZoneTime = WaitTime; StartCoroutine(Lights()); }
  public virtual void Update() { }
  public virtual void Count_1() {
    // Moves both first-pair red lights to the local origin over 2 seconds with iTween easing;
    // Count_2 and Count_3 do the same for their pairs.
    iTween.MoveTo(sl1_red_obj, new Hashtable { { "position", new Vector3(0, 0, 0) }, { "time", 2 }, { "easetype", "easeInOutQuad" }, { "islocal", true } }); iTween.MoveTo(sl1b_red_obj, new Hashtable { { "position", new Vector3(0, 0, 0) }, { "time", 2 }, { "easetype", "easeInOutQuad" }, { "islocal", true } });
  }
  public virtual void Count_2() {
    iTween.MoveTo(sl2_red_obj, new Hashtable { { "position", new Vector3(0, 0, 0) }, { "time", 2 }, { "easetype", "easeInOutQuad" }, { "islocal", true } }); iTween.MoveTo(sl2b_red_obj, new Hashtable { { "position", new Vector3(0, 0, 0) }, { "time", 2 }, { "easetype", "easeInOutQuad" }, { "islocal", true } });
  }
  public virtual void Count_3() {
    iTween.MoveTo(sl3_green_obj, new Hashtable { { "position", new Vector3(0, 0, 0) }, { "time", 2 }, { "easetype", "easeInOutQuad" }, { "islocal", true } }); iTween.MoveTo(sl3b_green_obj, new Hashtable { { "position", new Vector3(0, 0, 0) }, { "time", 2 }, { "easetype", "easeInOutQuad" }, { "islocal", true } });
  }
  public virtual void Count_4() { }
  public virtual IEnumerator Shut_Down_lights() {
    yield return new WaitForSeconds(0.5f);
    Debug.Log("DESTROY LIGHTS");
    // Destroying the game object also stops the coroutines running on this component.
    Object.Destroy(this.gameObject);
  }
  /// <summary>
  /// Sets the flag 0.1s after starting and clears it HitZoneTime later, which Start made equal to
  /// WaitTime.
  /// </summary>
  public virtual IEnumerator HIT_ZONE() {
    yield return new WaitForSeconds(0.1f);
    HIT_ZONE_BOOLEAN = true;
    yield return new WaitForSeconds(HitZoneTime);
    HIT_ZONE_BOOLEAN = false;
  }
  public virtual IEnumerator Lights() {
    yield return new WaitForSeconds(StartTime);
    Count_1();
    yield return new WaitForSeconds(WaitTime);
    Count_2();
    // Clears the flag just as the second pair begins moving.
    HIT_ZONE_BOOLEAN = false;
    yield return new WaitForSeconds(WaitTime);
    Count_3();
    yield return new WaitForSeconds(WaitTime);
    GiveBonuses();
    StartCoroutine(Shut_Down_lights());
  }
  public virtual void GiveBonuses() {
    // Find returns null when no active object has this name, and the GetComponent call on the next
    // line would then throw.
    GameObject RC = GameObject.Find("!RemoteControl");
    RC_Charger charger = (RC_Charger )RC.GetComponent(typeof(RC_Charger));
    charger.PlayerControls_Active();
    charger.AfterStartLights();
  }
  public virtual void P1_TRY() { }
  public virtual void P2_TRY() { }
  public virtual void P3_TRY() { }
  public virtual void P4_TRY() { }
  public virtual void Main() { }
}
