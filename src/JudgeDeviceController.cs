/*
 * Detects a 2:3 screen once in Awake and keeps the result in a static flag. Beside this is a
 * static helper that sets an object's local position, rotation and scale.
 */
using UnityEngine;

public class JudgeDeviceController : MonoBehaviour {
	
	// デバイス判定値
	private static bool flag4s;
	
	private static GameObject targetObject;
	
	private static Vector3 objectPosition;
	
	private static Vector3 objectRotation;
		
	private static Vector3 objectScale;
	
	/**
	 * Operation before first update
	 */
	void Awake(){
		float hei	= Screen.height;
		float wid	= Screen.width ;
		float ans	= 3f * wid / 2f;
		
		// Only an exact match counts. 640x960 gives 3x640/2 = 960 and sets the flag, while
		// 750x1334 gives 1125 and does not.
		if( ans == hei ) {
			flag4s = true;
		}
	}
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	/*
	* Send 4s判定値 params is Bool
	*/
	public static bool getFlag4s(){
		return flag4s;
	}
	
	public static void ObjectPositionSetting( GameObject tmpObject, Vector3 tmpPosition, Vector3 tmpRotation, Vector3 tmpScale ){

		targetObject	= tmpObject;
		objectPosition	= tmpPosition;
		objectRotation	= tmpRotation;
		objectScale		= tmpScale;

		targetObject.transform.localPosition	= objectPosition;
		targetObject.transform.localRotation	= Quaternion.Euler( objectRotation );
        targetObject.transform.localScale		= objectScale;
		
	}
}
