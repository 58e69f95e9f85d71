/*
 * When a player-tagged object enters its trigger, calls Run_Goal_Run on the assigned
 * RunningGoal_infinity and passes this zone's TriggerNumb.
 */
using System;
using UnityEngine;

[Serializable]
public class RunningGoal_Trigger_Infinity : MonoBehaviour
{
    public RunningGoal_infinity RunningGoal_script;
    /// <summary>
    /// Sent unchanged with each call, so the goal script receives which zone fired.
    /// </summary>
    public float TriggerNumb;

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
            RunningGoal_script.Run_Goal_Run(TriggerNumb);
        }
    }

    public void Main()
    {
    }
}
