/*
 * Stage-select button: loads stageNum through the BtnActController on the same object, then sets
 * reloadFlg.
 */
using UnityEngine;

public class BtnRoomMoveController : MonoBehaviour {
	public int stageNum;

	
	private void roomSelectAction(){
		BtnActController btnAct = this.gameObject.GetComponent<BtnActController>();
		btnAct.gameSceneMove(stageNum);
		GameinfoScript.reloadFlg=true;

	}
}
