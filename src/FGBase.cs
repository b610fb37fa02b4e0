/*
 * Maps a screen position to where the main camera's ray meets z = 0.
 */
using UnityEngine;

public class FGBase : MonoBehaviour 
{
	public static Vector3 baseGetWorldPos (Vector2 screenPos)
	{
		Ray ray = Camera.main.ScreenPointToRay (screenPos);
		float t = -ray.origin.z / ray.direction.z;
		
		return( ray.GetPoint (t) );
	}
}
