/// <summary>
/// Keeps its object alive across scene loads by calling DontDestroyOnLoad in Awake.
/// </summary>
[System.Serializable]
public class immortal_scoreUI : UnityEngine.MonoBehaviour
{
public virtual void Start () {
}

public virtual void Update () {
}

public virtual void Awake () {
UnityEngine.Object.DontDestroyOnLoad ( this );
}

public virtual void Main () {
}
}
