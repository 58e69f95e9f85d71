/*
 * Each frame, reads the Vertical and Horizontal input axes and drives the rigidbody with them.
 * Horizontal input becomes torque about the local Y axis, and Vertical input becomes a push along
 * the local X axis.
 */
using System;
[System.Serializable]
public class ControlScript : UnityEngine.MonoBehaviour
{
    public float forwardSpeed;
    public float turnSpeed;
    public ControlScript()
    {
        this.forwardSpeed = 50;
        this.turnSpeed = 2;
    }
    // Update is called once per frame
    public virtual void  Update()
    {
        float forwardInput = UnityEngine.Input.GetAxis("Vertical") * this.forwardSpeed;
        float turnInput = UnityEngine.Input.GetAxis("Horizontal") * this.turnSpeed;
        this.rigidbody.AddRelativeTorque(0, turnInput, 0);
        // The force is negated, so positive Vertical input pushes toward local minus X.
        this.rigidbody.AddRelativeForce(-forwardInput, 0, 0);
    }
    public virtual void  Main()
    {
    }
}
