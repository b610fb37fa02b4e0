/*
 * Tracks an object dragged through six checkpoints named No1 to No6 in order, showing only the
 * next checkpoint at each step, and resets progress when it touches a collider tagged "Miss".
 * OnTriggerEnter sets a flag per checkpoint reached. Update reads these flags every frame to
 * decide which miss objects are visible. Update also passes completion on by setting
 * ViewObj5.bKatashiroGimFlg. Touching a miss also moves the dragged object back, hides its sprite,
 * disables its collider and shows both footer objects.
 */
using UnityEngine;

public class Stage5Drag : MonoBehaviour
{
	private int iTouchChinowaNo = 0;
	private bool bTouchFlgNo1 = false;
	private bool bTouchFlgNo2 = false;
	private bool bTouchFlgNo3 = false;
	private bool bTouchFlgNo4 = false;
	private bool bTouchFlgNo5 = false;
	private bool bTouchFlgNo6 = false;
	/// <summary>
	/// Set when No6 is reached; Update clears it as soon as it raises the static flag, so each
	/// completion is reported once.
	/// </summary>
	private bool bTouchClearFlg = false;
	
	public GameObject goChinowaNo1;
	public GameObject goChinowaNo2;
	public GameObject goChinowaNo3;
	public GameObject goChinowaNo4;
	public GameObject goChinowaNo5;
	public GameObject goChinowaNo6;
	public GameObject goMissRight;
	public GameObject goMissLeft;
	public GameObject goMissCenter;
	public GameObject goFooterLeft;
	public GameObject goFooterRight;
	
	void Awake()
	{
		goChinowaNo1.SetActive(true);
		goChinowaNo2.SetActive(false);
		goChinowaNo3.SetActive(false);
		goChinowaNo4.SetActive(false);
		goChinowaNo5.SetActive(false);
		goChinowaNo6.SetActive(false);
		goMissRight.SetActive(true);
		goMissLeft.SetActive(true);
		goMissCenter.SetActive(false);
	}
	
	
	void Update()
	{
		if(bTouchClearFlg)
		{
			bTouchClearFlg = false;
			
			ViewObj5.bKatashiroGimFlg = true;
		}
		
	
		
		// The blocks below run in order, and each matching one first hides all miss objects, so
		// only the last matching block decides what is shown. For example, with flags 1–3 set, the
		// final result is only the left miss visible.
		if(!bTouchFlgNo1)
		{
			resetMissObj();
			goMissRight.SetActive(true);
			goMissLeft.SetActive(true);
		}
		
		if(bTouchFlgNo1)
		{
			resetMissObj();
			goMissRight.SetActive(true);
		}
		if(bTouchFlgNo1 && bTouchFlgNo2)
		{
			resetMissObj();
			goMissRight.SetActive(true);
		}
		
		if(bTouchFlgNo1 && bTouchFlgNo2 && bTouchFlgNo3 )
		{
			resetMissObj();
			goMissLeft.SetActive(true);
		}
		
		// With four checkpoints done, all miss objects stay hidden; with five or all six done, the
		// next block leaves only the right one visible.
		if(bTouchFlgNo1 && bTouchFlgNo2 && bTouchFlgNo3 && bTouchFlgNo4)
		{
			resetMissObj();
		}
		
		if(bTouchFlgNo1 && bTouchFlgNo2 && bTouchFlgNo3 && bTouchFlgNo4 && bTouchFlgNo5)
		{
			resetMissObj();
			goMissRight.SetActive(true);
		}
	}
	
	
	void resetMissObj()
	{
		goMissRight.SetActive(false);
		goMissLeft.SetActive(false);
		goMissCenter.SetActive(false);
	}
	
	//===============　当たり判定 ==================//
	void OnTriggerEnter(Collider collider)
	{
		// A miss clears every flag and restores the starting checkpoint layout, so the sequence
		// must be redone from No1.
		if(collider.tag == "Miss")
		{
			//違うところに入ったらもとに戻す
			gameObject.transform.localPosition = new Vector3 (0, -297, 0);
			gameObject.GetComponent<UISprite>().enabled = false;
			
			gameObject.GetComponent<BoxCollider>().enabled = false;
			
			goFooterLeft.SetActive(true);
			goFooterRight.SetActive(true);
			
			bTouchFlgNo1 = false;
			bTouchFlgNo2 = false;
			bTouchFlgNo3 = false;
			bTouchFlgNo4 = false;
			bTouchFlgNo5 = false;
			bTouchFlgNo6 = false;
			
			
			goChinowaNo1.SetActive(true);
			goChinowaNo2.SetActive(false);
			goChinowaNo3.SetActive(false);
			goChinowaNo4.SetActive(false);
			goChinowaNo5.SetActive(false);
			goChinowaNo6.SetActive(false);
		}
		
		if(collider.tag == "ChinowaNo")
		{
			// These are separate ifs, not else-ifs, but each requires a different collider name,
			// so one contact advances at most one step. Touching a checkpoint out of order changes
			// nothing.
			if(collider.name == "No1")
			{
				bTouchFlgNo1= true;
				
				// The reached checkpoint is hidden and the next one is shown, so in normal play
				// only one checkpoint is active at a time.
				collider.gameObject.SetActive(false);
				goChinowaNo2.SetActive(true);
				
			}
			
			if(collider.name == "No2" && bTouchFlgNo1)
			{
				bTouchFlgNo2= true;
				
				collider.gameObject.SetActive(false);
				goChinowaNo3.SetActive(true);
				
			}
			
			if(collider.name == "No3" && bTouchFlgNo1 && bTouchFlgNo2)
			{
				bTouchFlgNo3= true;
				
				collider.gameObject.SetActive(false);
				goChinowaNo4.SetActive(true);
				
			}
			if(collider.name == "No4" && bTouchFlgNo1 && bTouchFlgNo2 && bTouchFlgNo3)
			{
				bTouchFlgNo4= true;
				
				collider.gameObject.SetActive(false);
				goChinowaNo5.SetActive(true);
			}
			
			if(collider.name == "No5" && bTouchFlgNo1 && bTouchFlgNo2 && bTouchFlgNo3 && bTouchFlgNo4)
			{
				bTouchFlgNo5= true;
				
				collider.gameObject.SetActive(false);
				goChinowaNo6.SetActive(true);
				
			}
			
			// Reaching No6 does not activate another checkpoint; it only raises the clear flag for
			// Update.
			if(collider.name == "No6" && bTouchFlgNo1 && bTouchFlgNo2 && bTouchFlgNo3 && bTouchFlgNo4 && bTouchFlgNo5)
			{
				bTouchFlgNo6= true;
				
				collider.gameObject.SetActive(false);
				bTouchClearFlg = true;
				
				Debug.Log("bTouchClearFlg: "+ bTouchClearFlg);
				
			}
		}
	}
}
