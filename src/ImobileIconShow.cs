using UnityEngine;

public class ImobileIconShow : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		// Shows icon view 1 when this object starts; nothing here hides it again.
		ImobileIconController.setIconViewEnabled(1, true);
	}


}
