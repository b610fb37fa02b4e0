/*
 * Forwards a button click by method name to the root of the button's hierarchy through
 * SendMessage, only while GameinfoScript.bGbMngFlg is true, passing the Inspector-set int, string,
 * both, or nothing.
 */
using UnityEngine;

public class GameButtonManager : MonoBehaviour {
	
	public string functionName;				//コールする関数
	public int intArgument;					//コールする関数に渡す引数
    public string strArgument;
    public bool arrFlg;

    /// <summary>
	/// ボタンがクリックされた時の処理
	/// </summary>
	void OnClick()
    {
        if (GameinfoScript.bGbMngFlg == true)  //ボタンガード
        {
            if (functionName == string.Empty)
                return;

            GameObject go = gameObject.transform.root.gameObject;

            // && binds tighter than ||, so an array is sent when both arguments are set or arrFlg
            // is true. For example, 3, "" and arrFlg give {"3", ""}. An intArgument of 0 counts as
            // unset.
            if (intArgument != 0 && strArgument != string.Empty || arrFlg == true)
            {
                string[] argArray;
                string strintArgument = intArgument.ToString();

                argArray = new string[] { strintArgument, strArgument };
                go.SendMessage(functionName, argArray);
            }
            else if (intArgument != 0)
            {
                go.SendMessage(functionName, intArgument);
            }
            else if (strArgument != string.Empty)
            {
                go.SendMessage(functionName, strArgument);
            }
            else
            {
                go.SendMessage(functionName);
            }
        }
    }
}
