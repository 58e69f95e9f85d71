/*
 * Shows a finishing-place banner. Start parks the object at local y -200. MyPlaceWas then waits
 * longer for lower places, adds the prefab for that place as a child and tweens the object up to
 * local y 200.
 */
using System;
using System.Collections;

using UnityEngine;
[Serializable]
public class playerwinviz : MonoBehaviour
{
	public GameObject Win1_prefab;

	public GameObject Win2_prefab;

	public GameObject Win3_prefab;

	public GameObject Win4_prefab;

	new public virtual void Start()
	{
		this.gameObject.transform.localPosition = new Vector3(0f, -200f, 0f);
	}

	new public virtual void Update()
	{
		
	}
	
	public virtual IEnumerator MyPlaceWas(float place)
	{
		// The delay is (place − 1) × waitTime: place 1 shows at once, and place 3 waits 4 seconds.
		float waitTime = 2f;
		GameObject WinInstantiation = null;
		if (place == 1f)
		{
			WinInstantiation = (GameObject)UnityEngine.Object.Instantiate(this.Win1_prefab, this.gameObject.transform.position, this.gameObject.transform.rotation);
			WinInstantiation.transform.parent = this.gameObject.transform;
		}
		if (place == 2f)
		{
			yield return new WaitForSeconds(1f * waitTime);
			WinInstantiation = (GameObject)UnityEngine.Object.Instantiate(this.Win2_prefab, this.gameObject.transform.position, this.gameObject.transform.rotation);
			WinInstantiation.transform.parent = this.gameObject.transform;
		}
		if (place == 3f)
		{
			yield return new WaitForSeconds(2f * waitTime);
			WinInstantiation = (GameObject)UnityEngine.Object.Instantiate(this.Win3_prefab, this.gameObject.transform.position, this.gameObject.transform.rotation);
			WinInstantiation.transform.parent = this.gameObject.transform;
		}
		if (place == 4f)
		{
			yield return new WaitForSeconds(3f * waitTime);
			WinInstantiation = (GameObject)UnityEngine.Object.Instantiate(this.Win4_prefab, this.gameObject.transform.position, this.gameObject.transform.rotation);
			WinInstantiation.transform.parent = this.gameObject.transform;
		}
		// The scale is reset after parenting, so the banner shows at unit scale under this object.
		WinInstantiation.transform.localScale = new Vector3(1f, 1f, 1f);
		// Moves this object, banner included, in local space over 10 seconds.
		iTween.MoveTo(this.gameObject, new Hashtable { { "position", new Vector3(0f, 200f, 0f) }, { "islocal", true }, { "time", 10 } });
	}

	new public virtual void Main()
	{
	}
}
