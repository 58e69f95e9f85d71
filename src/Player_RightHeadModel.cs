/*
 * Shows one of four head models, chosen by the parent object's name. NEWPLAYER1 to NEWPLAYER3
 * select heads 1 to 3, and any other name selects head 4. Start hides all four first so that only
 * one stays active, and the object must have a parent.
 */
using System;
using UnityEngine;

[Serializable]
public class Player_RightHeadModel : MonoBehaviour
{
    public GameObject player1_head;
    public GameObject player2_head;
    public GameObject player3_head;
    public GameObject player4_head;

    public void Start()
    {
        player1_head.active = false;
        player2_head.active = false;
        player3_head.active = false;
        player4_head.active = false;

        if(gameObject.transform.parent.gameObject.name == ("NEWPLAYER1"))
        player1_head.active = true;
        else
        if(gameObject.transform.parent.gameObject.name == ("NEWPLAYER2"))
        player2_head.active = true;
        else
        if(gameObject.transform.parent.gameObject.name == ("NEWPLAYER3"))
        player3_head.active = true;
        else
        player4_head.active = true;
    }

    public void Update()
    {
    }

    public void Main()
    {
    }
}
