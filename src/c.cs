/*
 * Turns input axes into rigidbody torque about local Z and force along local Y every frame, with
 * the same defaults and signs as Ninja_spinner_control.
 */
using System;
[System.Serializable]
public class c : UnityEngine.MonoBehaviour
{
    public float forwardSpeed;
    public float turnSpeed;
    public c()
    {
        this.forwardSpeed = 50;
        this.turnSpeed = 100000000;
    }
    // Update is called once per frame
    public virtual void  Update()
    {
        float forwardInput = UnityEngine.Input.GetAxis("Vertical") * this.forwardSpeed;
        float turnInput = UnityEngine.Input.GetAxis("Horizontal") * this.turnSpeed;
        this.rigidbody.AddRelativeTorque(0, 0, -turnInput);
        // With the default speed of 50, half Vertical input gives a force of 25 along local Y.
        this.rigidbody.AddRelativeForce(0, forwardInput, 0);
    }
    public virtual void  Main()
    {
    }
}
