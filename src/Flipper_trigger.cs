/*
 * Forwards player entries into its trigger zone to the flipper, which itself drops requests made
 * while a flip is running.
 */
using System;
using UnityEngine;

[Serializable]
public class Flipper_trigger : MonoBehaviour
{
    public Flipper Flipper_script;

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
        // Only the tag "player" or "player1" to "player4" counts, and the comparison is
        // case-sensitive.
        if (other.gameObject.tag == "player" || other.gameObject.tag == "player1" || other.gameObject.tag == "player2" || other.gameObject.tag == "player3" || other.gameObject.tag == "player4")
        {
           Flipper_script.Flipt_it();
        }
    }

    public void Main()
    {
    }
}
