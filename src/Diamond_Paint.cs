using System;
using UnityEngine;

/// <summary>
/// On a diamond's diamond_fbx and box_fbx models: Diamond_Single.MyPlace sends PaintMe1 to
/// PaintMe6, and each gives the model's material the colour of that number.
/// </summary>
[Serializable]
public class Diamond_Paint : MonoBehaviour
{
	public void PaintMe1 ()
	{
		renderer.material.color = new Color(1, 0, 0);
	}

	public void PaintMe2 ()
	{
		renderer.material.color = new Color(0, 1, 0);
	}

	public void PaintMe3 ()
	{
		renderer.material.color = new Color(0, 0, 1);
	}

	public void PaintMe4 ()
	{
		renderer.material.color = new Color(1, 0.92f, 0.016f);
	}

	public void PaintMe5 ()
	{
		renderer.material.color = new Color(0, 1, 1);
	}

	public void PaintMe6 ()
	{
		renderer.material.color = new Color(1, 0, 1);
	}
}
