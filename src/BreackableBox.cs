/*
 * A box takes damage when an object named Player1 to Player4 hits it at a relative speed of at
 * least 2, unless immortal is set. Each such hit plays "breakout". While BoxHealth is above zero,
 * the hit punch-scales box_viz and removes one point. A hit at zero or below recolors the mesh
 * with newColor and destroys the object 2.5 s later. Start paints every vertex StartColor.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class BreackableBox : MonoBehaviour

{
	public bool immortal = false;
	
	public float BoxHealth;
	
	bool XplodeFromAnyhit = false;

	public GameObject box_viz;
	public GameObject box_viz_fbx;

	public Color newColor;
	public Color StartColor;

	public virtual void Start ()
	{
		change_color_START();
	}

	public virtual void Update ()
	{

	}

	
	/// OnCollisionEnter is called when this collider/rigidbody has begun
	/// touching another rigidbody/collider.
	public virtual void OnCollisionEnter (Collision collision)
	{
	
		if (!immortal) {
		
			if (collision.relativeVelocity.magnitude >= 2) {
			
				// When XplodeFromAnyhit is true, any colliding object counts, not just the four
				// players.
				if (collision.gameObject.name == "Player1" || collision.gameObject.name == "Player2"
				    || collision.gameObject.name == "Player3" || collision.gameObject.name == "Player4" || XplodeFromAnyhit) {
				
					GetCrushed();
				
				}
			}
		}
	
	}

	
	public virtual void GetCrushed ()
	{

		AudioController.Play("breakout");


		// A hit that brings health down to 0 only damages the box, and destruction needs one more
		// hit. Example: BoxHealth 2 goes 2→1 on the first hit and 1→0 on the second, and the third
		// hit destroys the box.
		if (BoxHealth <= 0) {
		
			StartCoroutine(GetDestroyed());
		
		} else {

			print("Box gets damaged");

			Hashtable tweenArgs = new Hashtable();
		
			tweenArgs.Add("amount", new Vector3(1.1f,1.1f,1.1f));
		
			tweenArgs.Add("time", 5f);
		
			tweenArgs.Add("delay", 0f);
		
			iTween.PunchScale(box_viz,tweenArgs); 		 
			

		

			BoxHealth -= 1;
		
		}
	
	}
	
//## Coroutine to get crushed




	public virtual IEnumerator GetDestroyed ()
	{
	
		change_color();
	
		Hashtable tweenArgs = new Hashtable();
		
		tweenArgs.Add("amount", new Vector3(0.75f,0.75f,0.75f));
		
		tweenArgs.Add("time", 5f);
		
		tweenArgs.Add("delay", 0f);
		
		iTween.PunchScale(box_viz,tweenArgs); 		 

		yield return new WaitForSeconds(2.5f);

		Destroy(this.gameObject);
	}

	
	public virtual void change_color ()
	{
		// Reading MeshFilter.mesh gives this object its own mesh instance, so recoloring leaves
		// other boxes that share the asset unchanged. Every vertex gets the same color.
		Mesh mesh = (( box_viz_fbx.GetComponent(typeof(MeshFilter)) ) as MeshFilter).mesh;
		   
		Vector3[] vertices = mesh.vertices;
		    
		Color[] colors = new Color[vertices.Length];
		 
		for (int i = 0; i < vertices.Length; i++) {
		  
			colors[i] = newColor;
		 }
		
		mesh.colors = colors;
	}
	
	public virtual void change_color_START ()
	{
		Mesh mesh = (( box_viz_fbx.GetComponent(typeof(MeshFilter)) ) as MeshFilter).mesh;
		   
		Vector3[] vertices = mesh.vertices;
		    
		Color[] colors = new Color[vertices.Length];
		 
		for (int i = 0; i < vertices.Length; i++) {
		  
			colors[i] = StartColor;
		 }
		
		mesh.colors = colors;
	}

	
	public virtual void Main ()
	{

	}
}
