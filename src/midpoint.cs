using System;
using UnityEngine;
using System.Collections;

/// <summary>
/// The camera's point of interest: the mean position of the players it follows.
/// </summary>
[Serializable]
public class midpoint : MonoBehaviour
{
	/// <summary>
	/// 0 follows every player still in play, 1 to 4 that player alone.
	/// </summary>
	public float followState;
	public bool[] following = new bool[] { false, true, true, true, true };

	public virtual void Update ()
	{
		Vector3 sum = Vector3.zero;
		float count = 0;
		for (int i = 1; i <= 4; i++)
		{
			if (followState == 0 ? following[i] : followState == i)
			{
				GameObject player = GameObject.Find("Player" + i);
				if (player)
				{
					sum += player.transform.position;
					count += 1;
				}
			}
		}
		if (count > 0) transform.position = sum / count;
	}

	public virtual IEnumerator dontfollow (float player)
	{
		yield return new WaitForSeconds(1);
		following[(int)player] = false;
	}

	/// <summary>
	/// From now on only the winner, set in followState, is followed.
	/// </summary>
	public virtual void Winner_And_Camera ()
	{
		for (int i = 1; i <= 4; i++) following[i] = (followState == i);
	}
}
