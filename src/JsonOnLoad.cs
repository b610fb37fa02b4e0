/*
 * Loads the Stage1Json text asset, parses it with LitJson, and logs the first two values of pos1
 * for entries 0 and 1.
 */
using LitJson;
using UnityEngine;

public class JsonOnLoad : MonoBehaviour 
{
	/// <summary>
	/// マスターデータ (Database)
	/// </summary>
	void Start () 
	{
		TextAsset textAsset = Instantiate(Resources.Load("Json/Stage1Json")) as TextAsset; 
		string jsonText = textAsset.text; 
		
		Debug.Log(jsonText);
		JsonData jsonObject = JsonMapper.ToObject(jsonText);
		Debug.Log(jsonObject);
		
		//データ 1index
		string s11 = (string)jsonObject[0]["pos1"][0];
		string s12 = (string)jsonObject[0]["pos1"][1];
		
		Debug.Log (s11);
		Debug.Log (s12);
		
		//データ 2index
		string s21 = (string)jsonObject[1]["pos1"][0];
		string s22 = (string)jsonObject[1]["pos1"][1];
		
		Debug.Log (s21); 
		Debug.Log (s22);
	
		
	}
}
