/*
 * Pushes its rigidbody by a constant 0.5 along X on each physics step once the trial starts. The
 * start signal is read from startTrial on the RC_Charger of the object named "!RemoteControl".
 */
using System;
using UnityEngine;

[Serializable]
public class Gravit1_pallomeri : MonoBehaviour
{
    private float gravityX = 0.5f;
    private float gravityY;
    private float gravityZ;
    public bool start = true;
    public bool StatsFound;
    public GameObject RC_obj;
    public RC_Charger RC_script;

    public void Start()
    {
        start = true;
        StatsFound = false;
    }

    public void Update()
    {
    }

    public void FixedUpdate()
    {

        // The first step finds the controller and later steps copy startTrial. Once start reads
        // false, the force applies on every step with no further checks.
        if (!start)
        {
            rigidbody.AddForce(gravityX, gravityY, gravityZ);
        }
        else if (StatsFound)
        {
            start = RC_script.startTrial;
        }
        else if (!StatsFound)
        {
            // The scene must contain an active object with this name that carries RC_Charger.
            RC_obj = GameObject.Find("!RemoteControl");
            RC_script = (RC_Charger)RC_obj.GetComponent(typeof(RC_Charger));
            StatsFound = true;
        }
    }

    public void Main()
    {
    }
}
