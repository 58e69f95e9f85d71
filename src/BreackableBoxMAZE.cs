/*
 * Makes a box break down in stages when an object named Player1 to Player4 hits it hard enough.
 * Start tints the mesh with StartColor. Each qualifying hit plays a sound and then does one of two
 * things: while health is above zero it punches the visual's scale and lowers BoxHealth, and once
 * health is at or below zero it starts a coroutine that recolours the mesh, squashes the visual
 * along one axis and removes the object 2.5 seconds later.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class BreackableBoxMAZE : MonoBehaviour
{
public bool immortal = false;
public float BoxHealth;
private bool XplodeFromAnyhit = false;
public GameObject box_viz;
public GameObject box_viz_fbx;
public Color newColor;
public Color StartColor;
public bool Horizontal;
	
	void Start () {
	
		change_color_START();

	}
	
	void Update () {
		
	}
	
	void OnCollisionEnter (Collision collision) {
	
		
		// The three nested ifs act as one AND: the box is not immortal, the relative impact speed
		// is at least 1, and the other object is a player unless XplodeFromAnyhit is set.
		if(immortal == false)
		if (collision.relativeVelocity.magnitude >= 1)
		if( collision.gameObject.name == "Player1" ||  collision.gameObject.name == "Player2" ||  collision.gameObject.name == "Player3" ||  collision.gameObject.name == "Player4" ||XplodeFromAnyhit ){
			
			GetCrushed();
			
		}
	}
	
	void GetCrushed(){
	
	AudioController.Play("breakout");
	
	// Health is tested before it is lowered, so with BoxHealth 2 the first two hits only damage
	// the box and the third destroys it.
	if(BoxHealth <= 0)
		{
			StartCoroutine( GetDestroyed() );
		}
		else
		{
			Debug.Log("Box gets damaged");
			iTween.PunchScale(box_viz, iTween.Hash("amount", new Vector3(1.1f, 1.1f, 1.1f), "time", 5, "delay", 0)); 
			BoxHealth -= 1;
		}
	
	}
	
	
	IEnumerator GetDestroyed(){
	
	change_color();
	
	// Horizontal picks the axis of the collapse punch: z when set, x otherwise.
	if(Horizontal)
		iTween.PunchScale(box_viz, iTween.Hash("amount", new Vector3(0, 0, 0.75f), "time", 5, "delay", 0)); 
	else
		iTween.PunchScale(box_viz, iTween.Hash("amount", new Vector3(0.75f, 0, 0), "time", 5, "delay", 0)); 
	
		yield return new WaitForSeconds (2.5f);
    	Destroy(this.gameObject);
		
	}
	
	
void change_color(){
// Reading MeshFilter.mesh gives this object its own mesh instance, so the tint does not spread to
// other boxes; the colour array must match the vertex count.
Mesh theMesh = box_viz_fbx.GetComponent<MeshFilter>().mesh;
Vector3[] vertices = theMesh.vertices;
Color[] customColors = new Color[vertices.Length];
for (int i = 0; i < vertices.Length; i++) {
customColors[i] = newColor;
}
theMesh.colors = customColors;

}	

void change_color_START(){
Mesh theMesh = box_viz_fbx.GetComponent<MeshFilter>().mesh;
Vector3[] vertices = theMesh.vertices;
Color[] customColors = new Color[vertices.Length];
for (int i = 0; i < vertices.Length; i++) {
customColors[i] = StartColor;
}
theMesh.colors = customColors;

}	
	
}
