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

		newDir = Vector3.RotateTowards((FingerHitPoint.forward), relativePos, step, 0f);
		// The y value is copied from x before LookRotation.
		newDir.y = newDir.x;
		DashArrow.localRotation = Quaternion.LookRotation(newDir);
	
		// The quaternion components are edited directly, not Euler angles. The y component is
		// copied into z, then x and y are cleared, leaving a rotation built only from z and w.
		float ar  = DashArrow.localRotation.y;

		
		Quaternion Arrowrotv = (DashArrow.localRotation);
		
		Arrowrotv.z = ar;

		DashArrow.localRotation = (Arrowrotv);


		int aa  = 0;
		Quaternion Arrowrotx = DashArrow.localRotation;
		Arrowrotx.x = aa;

		DashArrow.localRotation = Arrowrotx;


		int ay  = 0;
		Quaternion Arrowroty = (DashArrow.localRotation);
		Arrowroty.y = ay;

		DashArrow.localRotation = (Arrowroty);

	
	}

	
	public virtual void Main ()
	{

	}
}
