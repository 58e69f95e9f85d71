/*
 * Animates a winner star. Start runs tweens that spin and grow the ray background and punch the
 * star's scale. WinSound plays when the punch starts. Start then colours the ray and star sprites
 * from the pair matching the parent's name, P1 to P4. If no name matches, the inspector's
 * MainColor values are used.
 */
using System;
using System.Collections;

using UnityEngine;
[Serializable]
public class star_corner : MonoBehaviour
{
	public GameObject RayBackground;

	public GameObject StarRoot;

	public UISprite ray_texture;

	public UISprite star_texture;

	public Color MainColor;

	public Color Color1;

	public Color Color2;

	public Color Color3;

	public Color Color4;

	public Color MainColor_star;

	public Color Color1_star;

	public Color Color2_star;

	public Color Color3_star;

	public Color Color4_star;

	new public virtual void Start()
	{
		this.StartTweens();
		if (this.gameObject.transform.parent.name == "P1_statevis")
		{
			this.MainColor = this.Color1;
			this.MainColor_star = this.Color1_star;
		}
		else if (this.gameObject.transform.parent.name == "P2_statevis")
		{
			this.MainColor = this.Color2;
			this.MainColor_star = this.Color2_star;
		}
		else if (this.gameObject.transform.parent.name == "P3_statevis")
		{
			this.MainColor = this.Color3;
			this.MainColor_star = this.Color3_star;
		}
		else if (this.gameObject.transform.parent.name == "P4_statevis")
		{
			this.MainColor = this.Color4;
			this.MainColor_star = this.Color4_star;
		}
		this.ray_texture.color = this.MainColor;
		this.star_texture.color = this.MainColor_star;
	}

	new public virtual void Awake()
	{
		
	}

	public virtual void StartTweens()
	{
		// The rays begin at 1% scale so that ScaleTo grows them to full size after a 4-second
		// delay.
		this.RayBackground.transform.localScale = new Vector3(0.01f, 0.01f, 1f);
		// Turns the rays a full circle every 30 seconds at constant speed, repeating.
		iTween.RotateAdd(this.RayBackground, new Hashtable { { "amount", new Vector3(0f, 0f, 360f) }, { "time", 30 }, { "easetype", "linear" }, { "looptype", "loop" } });
		iTween.ScaleTo(this.RayBackground, new Hashtable { { "x", 1 }, { "y", 1 }, { "time", 5 }, { "easetype", "spring" }, { "delay", 4 } });
		// Starts after the same 4-second delay as the ray growth. When it starts, iTween calls
		// WinSound by name on this object.
		iTween.PunchScale(this.StarRoot, new Hashtable { { "amount", new Vector3(0.25f, 0.25f, 0f) }, { "time", 5 }, { "delay", 4 }, { "onstarttarget", (GameObject)this.gameObject }, { "onstart", "WinSound" } });
	}

	public virtual void WinSound()
	{
		AudioController.Play("GoalExplosion");
	}

	new public virtual void Update()
	{
		
	}

	new public virtual void Main()
	{
	}
}
