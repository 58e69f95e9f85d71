/*
 * Blows itself up on any collision or when E is pressed. It spawns the prefab, pushes every
 * rigidbody within 15 units away from its position and destroys its own object.
 */
using System;
using UnityEngine;

[Serializable]
public class EXPLOSION : MonoBehaviour
{
    public Transform prefab;

    private float radius = 15.0F;
    private float power = 2000.0F;
    private bool XplodeFromAnyhit = true;

	public void Update()
    {


        if(Input.GetKeyDown("e"))
        {

            Explode();
        }



	}

	public void OnCollisionEnter(Collision collision)
    {

        Debug.Log("Someone crashed Explo");
        
        Debug.Log(collision.gameObject.name);

        // XplodeFromAnyhit is true, so any collision explodes, not only player ones.
        if(collision.gameObject.name == ("Player1") ||collision.gameObject.name == ("Player2") || collision.gameObject.name == ("Player3") || collision.gameObject.name == ("Player4")||XplodeFromAnyhit )

        {
            Explode();
        }
	}

	public void Explode()
    {

        Vector3 explosionPos = transform.position;


        // The colliders are gathered before the prefab spawns, so the list cannot include the new
        // instance.
        Collider[] colliders = Physics.OverlapSphere(explosionPos, radius);

        Instantiate(prefab, transform.position, transform.rotation);


        foreach (Collider hit in colliders) 
        {
           // Skips entries whose collider no longer exists.
           if (!hit)
              continue;

            if (hit.rigidbody)
               hit.rigidbody.AddExplosionForce(power, explosionPos, radius, 3.0F);
        }


        UnityEngine.Object.Destroy(gameObject);
	}

	public System.Collections.IEnumerator slowmotion()
    {
		Time.timeScale = 0.1f;
        // WaitForSeconds counts scaled time, so at scale 0.1 the 0.05 s wait lasts about 0.5 s of
        // real time; the scale then ends at 2, not 1.
        yield return new WaitForSeconds(0.05f);
		Time.timeScale = 2;
    }

	public void OnGUI()
    {
    }

	public void Main()
    {
    }
}
