/*
 * Shows an integer as a row of digit objects, each one a number prefab with a material for its
 * digit. The objects are kept in numberTable by digit index, so repeated calls reuse them and
 * destroy only the digits no longer needed. dynamicNumberAllDestroy instead removes every object
 * with a given tag.
 */
using UnityEngine;
using System.Collections;

public class DynamicNumber : MonoBehaviour {

	//数字表示位置
	private Vector3 numberPosition;

	//数字表示のスケール
	private Vector3 numberScale;
	
	//数字表示のクオータニオン
	private Vector3 numberQuaternion;

	//数字表示のカラー
	private Color numberColor;
	
	//数字表示のタグ
	private string numberTag;
	
	//生成オブジェクトテーブル
	Hashtable numberTable;
	
	public DynamicNumber( Vector3 position, Vector3 scale, Vector3 quaternion, Color color, string tag ) {
		numberPosition 		= position;
		numberScale 		= scale;
		numberQuaternion	= quaternion;
		numberColor			= color;
		numberTag			= tag;
		
		numberTable = new Hashtable();
	}
	
	public void setNumberPosition( Vector3 position ) {
		numberPosition = position;
	}
	
	public void setNumberScalse( Vector3 scale ) {
		numberScale = scale;
	}
	
	public void dispDynamicNumber( int score ) {
		
		int i, j = (score.ToString()).Length;
		
		for( i = 0; i < j; i++ ) {
			
			GameObject numberObject;
			
			float keta = i;
			
			// Extracts digit i, least significant first. For 507, i=0 gives 7, i=1 gives 0.7,
			// which floors to 0, and i=2 gives 5.07, which floors to 5.
			float number = ( score % Mathf.Pow ( 10, keta + 1 ) ) / Mathf.Pow ( 10 , keta );
	
			Material mat = Resources.Load("Materials/DynamicNumber/number" + Mathf.Floor(number).ToString()) as Material;
			mat.color = numberColor;
			
			// Digit objects are cached by index and reused on later calls; only material, position,
			// scale and tag are refreshed.
			numberObject = (GameObject)numberTable[i.ToString()];
			
			// Digits step leftward by ten times the x scale, so with a scale of 0.1 each digit
			// sits one unit left of the previous one.
			float posx = (numberPosition.x - ( numberScale.x * 10.0f * i ) );
			
			if( numberObject == null ) {
				GameObject go = Resources.Load( "Prefab/number" ) as GameObject;
				
				numberObject = Instantiate (go, new Vector3( posx, numberPosition.y, numberPosition.z ), Quaternion.Euler( numberQuaternion )) as GameObject;
				numberTable[i.ToString()] = numberObject;
			}
			
			
			numberObject.transform.position = new Vector3( posx, numberPosition.y, numberPosition.z );
			numberObject.renderer.material = mat;
			
			numberObject.transform.localScale	= numberScale;
			numberObject.tag					= numberTag;
		}
		
		// 桁が減った分の上の桁を破棄
		for( ; numberTable.ContainsKey( i.ToString() ); i++ ) {
			Destroy( (GameObject)numberTable[i.ToString()] );
			numberTable.Remove( i.ToString() );
		}
	}
	
	
	// 生成オブジェクトの破棄
	public void dynamicNumberAllDestroy(string tag){
		if( GameObject.FindGameObjectsWithTag(tag) != null) {
	        GameObject[] objects = GameObject.FindGameObjectsWithTag(tag);
	        for(int i = 0; i < objects.Length; i ++){
	            Destroy(objects[i]);
	        }
	    }

	}
}
