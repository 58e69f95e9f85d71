using System;
[System.Serializable]
public class LevelTimer : UnityEngine.MonoBehaviour
{
    public float MAXtime;
    public float time;
    public LevelTimer()
    {
        // A default of 30; a value saved in the inspector replaces it.
        this.MAXtime = 30;
    }
    // Use this for initialization
    public virtual void  Start()
    {
    }
    // Update is called once per frame
    public virtual void  Update()
    {
    }
    public virtual void  TimeEnded()
    {
    }
    public virtual void  Main()
    {
    }
}
