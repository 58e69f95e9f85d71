/*
 * Starts the running goal when a player-tagged object enters its trigger. Repeated entries have no
 * further effect because RunningGoal moves only once.
 */
using System;
using UnityEngine;

[Serializable]
public class RunningGoal_Trigger : MonoBehaviour
{
    public RunningGoal RunningGoal_script;

    public void Start()
    {
    }

    public void Update()
    {
    }

    public void OnTriggerEnter( Collider other )
    {
        Debug.Log("TRIGGERZONE!!!");
        Debug.Log("tag is" + other.gameObject.tag);
        // Accepted tags are "player" and "player1" to "player4", compared case-sensitively.
        if (other.gameObject.tag == "player" || other.gameObject.tag == "player1" || other.gameObject.tag == "player2" || other.gameObject.tag == "player3" || other.gameObject.tag == "player4")
        {
        RunningGoal_script.Run_Goal_Run();
        }
    }


    public void Main()
    {
    }
}
