/*
 * Keeps the UIRoot on this object at a fixed size each frame. On screens narrower than
 * manualWidth:manualHeight it raises the manual height so the full design width stays visible.
 */
using UnityEngine;

public class NGUIUtilScalableUIRoot : MonoBehaviour {

	// private
	private UIRoot uiRoot_;

	// public
	public int manualWidth  = 640;
	public int manualHeight = 960;

	// property
	public float ratio {
		get {
			if( !uiRoot_ ) return 1.0f;
			return (float)Screen.height / (float)uiRoot_.manualHeight;
		}
	}

	// Use this for initialization
	void Awake () {
		uiRoot_ = base.GetComponent<UIRoot> ();
	}

	// Update is called once per frame
	void Update () {
		if( !uiRoot_ || manualWidth <= 0 || manualHeight <= 0 ) return;

		int height = manualHeight;
		// For a 1080x1920 screen with 640x960: 1920*640 / (1080*960) is about 1.185, so height
		// becomes 1137. Wider screens give 1 or less and keep 960.
		float aspect_width_base = (float)(Screen.height * manualWidth) / (float)(Screen.width * manualHeight);

		if( aspect_width_base > 1.0f ) {
			height = (int)(height * aspect_width_base);
		}

		if( uiRoot_.scalingStyle != UIRoot.Scaling.FixedSize ) {
			uiRoot_.scalingStyle = UIRoot.Scaling.FixedSize;
		}

		if( uiRoot_.manualHeight != height ) {
			uiRoot_.manualHeight = height;
		}

		if( uiRoot_.minimumHeight > 1 ) {
			uiRoot_.minimumHeight = 1;
		}

		if( uiRoot_.maximumHeight < int.MaxValue ) {
			uiRoot_.maximumHeight = int.MaxValue;
		}
	}

}
