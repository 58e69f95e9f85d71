/*
 * Swings GoalRoot_OBJ by FlipAmount degrees around local Y and back again. New requests are
 * ignored until the return tween calls Flip_back.
 */
using System;
using UnityEngine;

[Serializable]
public class Flipper : MonoBehaviour
{
    public GameObject GoalRoot_OBJ;
    public bool OnTheRun;
    public float FlipAmount;
    public float FlipTime;



    public void Start()
    {
        OnTheRun = false;
    }
	public void Update()
    {
    }

	public void Flipt_it()
    {
        if (!OnTheRun)
        {
            AudioController.Play("pinball");
            OnTheRun = true;
            iTween.RotateAdd(GoalRoot_OBJ, iTween.Hash("amount",new Vector3(0,FlipAmount,0),"time",FlipTime,"easetype","easeInOutQuad", "islocal",true));
            // The return starts after a delay of FlipTime, so each flip is locked for twice
            // FlipTime; with 0.25 that is 0.5 s.
            iTween.RotateAdd(GoalRoot_OBJ, iTween.Hash("amount",new Vector3(0,-FlipAmount,0),"time",FlipTime,"easetype","easeInOutQuad", "islocal",true, "delay",FlipTime,"oncompletetarget",gameObject,"oncomplete","Flip_back"));
        }
    }

    public void Flip_back()
    {
        OnTheRun = false;
    }

    public void Main()
    {
    }
}
