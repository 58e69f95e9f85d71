/*
 * Each frame turns DashArrow toward the direction from FingerHitPoint to Joystick_Centre, rotating
 * at most speed × deltaTime radians away from the finger's forward axis (50 × 0.02 s = 1 rad).
 */
using UnityEngine;

[System.Serializable]
public class joystick_rotator : MonoBehaviour
{
	public	Transform Joystick_Centre;
	public	Transform FingerHitPoint;
	public	Transform DashArrow;
	public	float speed = 50;
	
	public	Vector3 newDir;

	
	public virtual void Start ()
	{
	
	}

	
	public virtual void Update ()
	{

		Vector3 relativePos = Joystick_Centre.position - FingerHitPoint.position;

		float step = speed * Time.deltaTime;

		newDir = Vector3.RotateTowards(FingerHitPoint.forward, relativePos, step, 0f);
		newDir.y = newDir.x;
		DashArrow.localRotation = Quaternion.LookRotation(newDir);
	
		Quaternion Arrowrotv = DashArrow.localRotation;
		
		// The y component is copied into z, and then x and y are zeroed, which leaves only z and w
		// set in the quaternion.
		Arrowrotv.z = Arrowrotv.y;

		DashArrow.localRotation = Arrowrotv;


		Quaternion Arrowrotx = DashArrow.localRotation;
		Arrowrotx.x = 0;

		DashArrow.localRotation = Arrowrotx;


		Quaternion Arrowroty = DashArrow.localRotation;
		Arrowroty.y = 0;

		DashArrow.localRotation = Arrowroty;

	
	}

	
	public virtual void Main ()
	{

	}
}
