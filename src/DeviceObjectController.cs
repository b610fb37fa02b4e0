/*
 * Places a given object in one call by setting its local position, rotation and scale, with
 * rotation given as Euler angles in degrees. The values are also kept in fields.
 */
using UnityEngine;

public class DeviceObjectController : MonoBehaviour {

	private GameObject targetObject;
	
	private Vector3 objectPosition;
	
	private Vector3 objectRotation;
		
	private Vector3 objectScale;
	
	
	public void ObjectPositionSetting( GameObject tmpObject, Vector3 tmpPosition, Vector3 tmpRotation, Vector3 tmpScale ){
		targetObject	= tmpObject;
		objectPosition	= tmpPosition;
		objectRotation	= tmpRotation;
		objectScale		= tmpScale;

		targetObject.transform.localPosition	= objectPosition;
		targetObject.transform.localRotation	= Quaternion.Euler( objectRotation );
        targetObject.transform.localScale		= objectScale;
		
	}
}
