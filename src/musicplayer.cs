/*
 * Has no behaviour of its own, except that Awake marks it to survive scene loads.
 */
using System;
[System.Serializable]
public class musicplayer : UnityEngine.MonoBehaviour
{
    public virtual void  Awake()
    {
        UnityEngine.Object.DontDestroyOnLoad(this);
    }
    public virtual void  Start()
    {
    }
    public virtual void  Update()
    {
    }
    public virtual void  Main()
    {
    }
}
