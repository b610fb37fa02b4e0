// Stand-in for the Adfurikun ad SDK's Unity component: prints each call; shows no ad.
using UnityEngine;

public class AdfurikunUtility : MonoBehaviour
{
	public void showIntersAd(GameObject target, int adNo)
	{
		Engine.Print("AdfurikunUtility.showIntersAd(" + target.name + ", " + adNo + ")");
	}
}
