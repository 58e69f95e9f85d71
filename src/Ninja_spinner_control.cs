/*
 * Each frame, applies input to the rigidbody. Horizontal input spins it about its local Z axis,
 * and Vertical input pushes it along its local Y axis.
 */
using System;
[System.Serializable]
public class Ninja_spinner_control : UnityEngine.MonoBehaviour
{
    public float forwardSpeed;
    public float turnSpeed;
    public Ninja_spinner_control()
    {
        this.forwardSpeed = 50;
        // At full Horizontal input this gives a torque of 100000000, and it is negated so positive
        // input spins toward negative Z.
        this.turnSpeed = 100000000;
    }
    // Update is called once per frame
    public virtual void  Update()
    {
        float forwardInput = UnityEngine.Input.GetAxis("Vertical") * this.forwardSpeed;
        float turnInput = UnityEngine.Input.GetAxis("Horizontal") * this.turnSpeed;
        this.rigidbody.AddRelativeTorque(0, 0, -turnInput);
        this.rigidbody.AddRelativeForce(0, forwardInput, 0);
    }
    public virtual void  Main()
    {
    }
}
