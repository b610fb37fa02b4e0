/*
 * Shows icon view 1 on start when bTop is set, then hides view 1 after one second in every case.
 */
using UnityEngine;
using System.Collections;

public class ImobileIconFalse : MonoBehaviour {
	
	 public bool bTop;
	// Use this for initialization
	void Start () {
		if(bTop){
		ImobileIconController.setIconViewEnabled(1, true);
		}
		StartCoroutine("scTEST");
	}
	
	IEnumerator scTEST(){
		yield return new WaitForSeconds(1.0f);
		ImobileIconController.setIconViewEnabled(1, false);
		
	}



}
