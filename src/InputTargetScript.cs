/*
 * Places one copy of m_targetPrefab under m_targetPanel at the first left click, converting the
 * mouse position from screen to world to the panel's local space. bActiveFlg then ignores every
 * later click.
 */
using UnityEngine;
 
public class InputTargetScript : MonoBehaviour
{
    public Camera m_camera;
    public GameObject m_targetPanel;
    public GameObject m_targetPrefab;
	[HideInInspector]
	public bool bActiveFlg = false;
 
    void Update()
    {
        if (!Input.GetMouseButtonDown(0))
            return;
		
		if ( bActiveFlg == false ) {
			bActiveFlg = true;
	        Vector3 worldPosition = m_camera.ScreenToWorldPoint(Input.mousePosition);
	        Vector3 localPosition = m_targetPanel.transform.InverseTransformPoint(worldPosition);
	        GameObject goTargetClone = (GameObject) Instantiate(m_targetPrefab);
	        goTargetClone.transform.parent = m_targetPanel.transform;
	        goTargetClone.transform.localPosition = localPosition;
	        goTargetClone.transform.localRotation = Quaternion.identity;
	        // Copies the prefab's own scale, because setting transform.parent keeps world scale
	        // and the clone would otherwise inherit a scale adjusted for the panel.
	        goTargetClone.transform.localScale = m_targetPrefab.transform.localScale;
		} else {
			return;
		}
		
    }
}
