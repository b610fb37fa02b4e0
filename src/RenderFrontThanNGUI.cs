/*
 * At start, sets the render queue of this object's material and of its direct children's materials
 * to _RenderQueue; deeper descendants are left unchanged.
 */
using UnityEngine;

public class RenderFrontThanNGUI : MonoBehaviour {

	[SerializeField]
	private int _RenderQueue = 4000;

	// Use this for initialization
	void Start () {
		gameObject.renderer.material.renderQueue = _RenderQueue;

		// children
		Transform my = gameObject.transform;
		for( int i = 0; i < my.childCount; i++ ) {
			my.GetChild( i ).gameObject.renderer.material.renderQueue = _RenderQueue;
		}
	}
}
