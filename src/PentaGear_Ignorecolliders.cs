/*
 * Makes the physics engine ignore contacts between this object's collider and the colliders of six
 * assigned objects, so they can overlap without colliding. Each field must be assigned and carry a
 * collider before Start runs.
 */
using System;
using UnityEngine;

[Serializable]
public class PentaGear_Ignorecolliders : MonoBehaviour
{
    public GameObject IgnoreThis1;
    public GameObject IgnoreThis2;
    public GameObject IgnoreThis3;
    public GameObject IgnoreThis4;
    public GameObject IgnoreThis5;
    public GameObject IgnoreThis6;

    public void Start()
    {
        Physics.IgnoreCollision(IgnoreThis1.collider, collider);
        Physics.IgnoreCollision(IgnoreThis2.collider, collider);
        Physics.IgnoreCollision(IgnoreThis3.collider, collider);
        Physics.IgnoreCollision(IgnoreThis4.collider, collider);
        Physics.IgnoreCollision(IgnoreThis5.collider, collider);
        Physics.IgnoreCollision(IgnoreThis6.collider, collider);
    }

    public void Update()
    {
    }

    public void Main()
    {
    }
}
