/*
 * Slides GoalRoot_OBJ once to local position (0, 0, 17.5) over 2 seconds with eased motion.
 * OnTheRun is set on the first call and nothing here clears it, so later calls do nothing.
 */
using System;
using UnityEngine;

[Serializable]
public class RunningGoal : MonoBehaviour
{
    public GameObject GoalRoot_OBJ;
    public bool OnTheRun;

    public void Start()
    {
        OnTheRun = false;
    }

    public void Update()
    {
    }

    public void Run_Goal_Run()
    {
        if (!OnTheRun)
        {
            OnTheRun = true;
            iTween.MoveTo(GoalRoot_OBJ, iTween.Hash("position",new Vector3(0,0,17.5f),"time",2,"easetype","easeInOutQuad", "islocal",true));
        }
    }

    public void Main()
    {
    }
}
