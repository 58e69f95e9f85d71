/*
 * Implements a box that needs a relative impact speed of 3 or more from Player1 to Player4. Each
 * hit wobbles the box and skull visuals along z and lowers BoxHealth. At zero health or below, a
 * non-immortal box turns newColor, punches its scale and is destroyed 2.5 seconds later.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class Collision_Tween : MonoBehaviour
{
public bool immortal = false;
public float BoxHealth;
private bool XplodeFromAnyhit = false;
public GameObject box_viz;
public GameObject skull_viz;
public GameObject box_viz_fbx;
public Color newColor;
	
	void Start () {
	

	}
	
	void Update () {
		
		
		
	}
	
	void OnCollisionEnter (Collision collision) {
	
		
		
		// The empty branch discards impacts slower than 3.
		if (collision.relativeVelocity.magnitude < 3){}
		else if( collision.gameObject.name == "Player1" ||  collision.gameObject.name == "Player2" ||  collision.gameObject.name == "Player3" ||  collision.gameObject.name == "Player4" ||XplodeFromAnyhit ){
			
			GetCrushed();
			
		}
	}
	
	void GetCrushed(){
	
	// Immortality is checked here, so an immortal box keeps wobbling and its health keeps falling
	// below zero.
	if(BoxHealth <= 0 && immortal == false)
		{
		
			StartCoroutine( GetDestroyed() );
		}
		else
		{
			iTween.PunchScale(box_viz, iTween.Hash("amount", new Vector3(0, 0, 0.25f), "time", 5, "delay", 0)); 
			// The skull's punch starts 0.25 seconds after the box's punch, which staggers the two.
			iTween.PunchScale(skull_viz, iTween.Hash("amount", new Vector3(0, 0, 0.20f), "time", 5, "delay", 0.25f)); 
			BoxHealth -= 1;
			
			
		}
	
	}
	
	
	IEnumerator GetDestroyed(){
	
	change_color();
	iTween.PunchScale(box_viz, iTween.Hash("amount", new Vector3(1.1f, 1.1f, 1.1f), "time", 5, "delay", 0)); 
		yield return new WaitForSeconds (2.5f);
    	Destroy(this.gameObject);
		
	}
	
	
void change_color(){
Mesh theMesh = box_viz_fbx.GetComponent<MeshFilter>().mesh;
Vector3[] vertices = theMesh.vertices;
Color[] customColors = new Color[vertices.Length];
for (int i = 0; i < vertices.Length; i++) {
customColors[i] = newColor;
}
theMesh.colors = customColors;

}	
	
}
