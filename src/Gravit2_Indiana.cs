/*
 * Pushes its rigidbody by a constant 30 along negative Z on each physics step, but only after
 * startTrial on the RC_Charger of "!RemoteControl" reads false.
 */
using System;
using UnityEngine;

[Serializable]
public class Gravit2_Indiana : MonoBehaviour
{
    private float gravityX;
    private float gravityY;
    private float gravityZ = -30;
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

        // Once start is false the force never stops, because the controller is not polled again.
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
            // Runs on the first physics step only; the scene must contain an active object with
            // this name that carries RC_Charger.
            RC_obj = GameObject.Find("!RemoteControl");
            RC_script = (RC_Charger)RC_obj.GetComponent(typeof(RC_Charger));
            StatsFound = true;
        }
    }

    public void Main()
    {
    }
}
