/*
 * A coloured diamond in a grid that breaks when hit. MyPlace gives it grid coordinates and one of
 * six colours. A hard enough hit from a named player, or a ComboHit call, credits a player.
 * Check_Myfriends then passes colour, position and player to a combo checker, and a coroutine
 * punches the box and destroys the object. Activated marks a diamond that has already been set
 * off, so later collisions no longer trigger it.
 */
using System;
using UnityEngine;

[Serializable]
public class Diamond_Single : MonoBehaviour
{
	public bool immortal;
    public float BoxHealth;
    private bool XplodeFromAnyhit = false;

    public GameObject box_viz;
    public Color newColor;
    public float myX;
    public float myY;
    /// <summary>
    /// Colour code from MyPlace, 1 to 6; the same value is the colour passed to ComboCheck.
    /// </summary>
    public float myDiamond;
    /// <summary>
    /// Number of the player credited with setting this diamond off, 1 to 4.
    /// </summary>
    public float SmoothCriminal;
    public Diamond_Main main_diamond_script;
    public Diamond_Main_Cross main_cross_script;
    public GameObject diamond_fbx;
    public GameObject box_fbx;
    public bool Activated;
	public void Start()
    {
    }

    public void Awaker ()
    {
        // Clearing Activated lets collisions set the diamond off again.
        Activated = false;   
    }

	public void Update()
    {
    }

	public void OnCollisionEnter( Collision collision )
    {

        // Only impacts with a relative speed of at least 3 count, so a bump at 2.9 does nothing.
        if (collision.relativeVelocity.magnitude >= 3)
        {
            if (!Activated)
            {
                // The sound plays for any fast enough impact on an unactivated diamond, even when
                // the other object is not one of the four players and nothing else follows.
                AudioController.Play("diamond_expl");
                if (collision.gameObject.name == "Player1")
                {
                    SmoothCriminal = 1;
                    GetCrushed();
                }
                else if (collision.gameObject.name == "Player2")
                {
                    SmoothCriminal = 2;
                    GetCrushed();
                }
                else if (collision.gameObject.name == "Player3")
                {
                    SmoothCriminal = 3;
                    GetCrushed();
                }
                else if (collision.gameObject.name == "Player4")
                {
                    SmoothCriminal = 4;
                    GetCrushed();
                }
            }
        }
    }
    
    public void MyPlace( float x_value , float y_value , float myColor )
    {
        myX = x_value;
        myY = y_value;
        myDiamond = myColor;
        // A code outside 1 to 6 still stores the coordinates and colour but paints neither model.
        if (myDiamond == 1)
        {
            diamond_fbx.SendMessage("PaintMe1");
            box_fbx.SendMessage("PaintMe1");
        }
        else if (myDiamond == 2)
        {
            diamond_fbx.SendMessage("PaintMe2");
            box_fbx.SendMessage("PaintMe2");
        }
        else if (myDiamond == 3)
        {
            diamond_fbx.SendMessage("PaintMe3");
            box_fbx.SendMessage("PaintMe3");
        }
        else if (myDiamond == 4)
        {
            diamond_fbx.SendMessage("PaintMe4");
            box_fbx.SendMessage("PaintMe4");
        }
        else if (myDiamond == 5)
        {
            diamond_fbx.SendMessage("PaintMe5");
            box_fbx.SendMessage("PaintMe5");
        }
        else if (myDiamond == 6)
        {
            diamond_fbx.SendMessage("PaintMe6");
            box_fbx.SendMessage("PaintMe6");
        }
    }

	public void Check_Myfriends()
    {
        Activated = true;
        // The cross checker takes precedence when assigned; otherwise main_diamond_script must be
        // set.
        if (main_cross_script) main_cross_script.ComboCheck(myDiamond , myX , myY, SmoothCriminal);
        else main_diamond_script.ComboCheck(myDiamond , myX , myY, SmoothCriminal);
    }

    public void ComboHit( float playerWho)
    {
        // Runs whether or not Activated is already set, unlike the collision path, which checks it
        // first.
        SmoothCriminal = playerWho;
        Check_Myfriends();
        StartCoroutine(GetDestroyed());
    }

    public void I_Got_Destroyed()
    {
    }

    public void GetCrushed()
    {
        Check_Myfriends();
        StartCoroutine(GetDestroyed());
    }

    public System.Collections.IEnumerator GetDestroyed()
    {
		// The punch is given 4 seconds, but the object is destroyed after 2, partway through it.
		iTween.PunchScale(box_viz, iTween.Hash("amount", new Vector3(0.75f, 0.75f, 0.75f), "time", 4, "delay", 0));
        yield return new WaitForSeconds(2);
        UnityEngine.Object.Destroy(gameObject);
    }

	public void change_color()
    {

    }

	public void Main()
    {
    }
}
