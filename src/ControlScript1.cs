/*
 * Each frame, reads the input axes: Horizontal input rotates the transform directly about Y, with
 * no torque. Vertical input adds rigidbody force along local minus X.
 */
using System;
[System.Serializable]
public class ControlScript1 : UnityEngine.MonoBehaviour
{
    public float forwardSpeed;
    public float turnSpeed;
    public ControlScript1()
    {
        this.forwardSpeed = 50;
        this.turnSpeed = 2;
    }
    // Update is called once per frame
    public virtual void  Update()
    {
        float forwardInput = UnityEngine.Input.GetAxis("Vertical") * this.forwardSpeed;
        float turnInput = UnityEngine.Input.GetAxis("Horizontal") * this.turnSpeed;
        // With the default turn speed, full Horizontal input rotates the transform by 2 degrees
        // each frame.
        this.transform.Rotate(0, turnInput, 0);
        this.rigidbody.AddRelativeForce(-forwardInput, 0, 0);
    }
    public virtual void  Main()
    {
    }
}
