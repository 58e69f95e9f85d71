namespace CompilerGenerated
{
	/// <summary>
	/// Callback that prepares each object a GameObjectPool creates.
	/// </summary>
	public delegate void da(UnityEngine.GameObject target);
}
