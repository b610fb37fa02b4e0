/*
 * Handles a jigsaw piece that starts at a random offset and rotation, turns a quarter step per
 * click, and locks into place when released close enough at the correct angle. Awake records the
 * piece's scene position as its solved position before shuffling it, so the piece must be placed
 * correctly in the scene. OnClick and OnPress share the rotation count and the bClear flag. Once
 * the piece locks, dragging and its colliders are switched off and the View8 on goUIRoot is told.
 * After that, both handlers do nothing.
 */
using UnityEngine;

public class PieceControl : MonoBehaviour 
{
	//-----------------------------------
	//  定数
	//-----------------------------------
	private static float fSnapDistance = 0.02f;	//ピースが吸着する距離
	
	//-----------------------------------
	//  コンポーネントアクセス用
	//-----------------------------------
	public GameObject goUIRoot;					//Viewクラスを持ったゲームオブジェクト
	public AudioClip bgmFox;					//キツネの鳴き声 注）８面で初めて使用
	
	//-----------------------------------
	//  領域キャッシュ用
	//-----------------------------------
	private BoxCollider[] bcObjs;				//BoxColliderが複数あるため
	private UISprite uisObj;					//Spriteの領域
	
	//-----------------------------------
	//  内部処理用
	//-----------------------------------
	private bool bClear;						//ピースが合ったか
	private Vector3 v3CorrectPos;				//ピースの合った位置 
	private float fShufleX;						//ピースを最初に置く場所X
	private float fShufleY;						//ピースを最初に置く場所Y
	private int iShufleRotateNum;				//ピースを最初に回転させる量（回転数）
	private float fShufleRangeX = 0.3f;			//ピースを置く事が出来るシャッフル範囲X
	private float fShufleRangeY = 0.3f;			//ピースを置く事が出来るシャッフル範囲Y

	void Awake()
	{
		// 各コンポーネントと領域をキャッシュ
		bcObjs = gameObject.GetComponents<BoxCollider>();
		uisObj = gameObject.GetComponent<UISprite>();
		// This must be read before the shuffle below overwrites the position, or the solved
		// position would be lost.
		v3CorrectPos = transform.position;		//シーン上で調整して、ピースの合った所に配置しておく。

		//----------------------------
		//  スタート時の配置、回転をシャッフル
		//----------------------------
		fShufleX = Random.Range(-fShufleRangeX, fShufleRangeX);
		fShufleY = Random.Range(-fShufleRangeY, fShufleRangeY);
		// Only x and y are shuffled, each within ±0.3 units of the origin; z keeps the solved
		// depth, so the snap distance check is effectively two-dimensional.
		gameObject.transform.position = new Vector3(fShufleX, fShufleY, v3CorrectPos.z);
		// The integer Random.Range excludes its maximum, so this gives 1 to 4; 4 means -360°, so a
		// piece can start already upright.
		iShufleRotateNum = Random.Range(1, 5);
		int iAngle = iShufleRotateNum * -90;
		gameObject.transform.rotation = Quaternion.Euler(0f, 0f, iAngle);
	}

	//=======================================
	// クリック時に、90度回転する
	// ビジートリガーCall
	//=======================================
	void OnClick()
	{
		if(!bClear)
		{
			audio.PlayOneShot(bgmFox);				//キツネの声を再生
			
			uisObj.depth = 216;						//ピースを持った時にScopeに触れられないようにする。（チラつきを防ぐ）
			
			// Cycles 1→2→3→4→1: from 3 the count becomes 4 (-360°, upright), and from 4 it wraps
			// to 1 (-90°).
			if(iShufleRotateNum >= 4)
			{
				iShufleRotateNum = 1;
			}
			else
			{
				iShufleRotateNum++;
			}
			gameObject.transform.rotation = Quaternion.Euler(0f, 0f, iShufleRotateNum * -90);
		}
		return;
	}
	
	//=======================================
	// ピース移動中のアレコレ
	// ビジートリガーCall
	//=======================================
	void OnPress(bool isDown)
	{
		if(!bClear)
		{
			//----------------------
			//  ピースを放した時
			//----------------------
			if(isDown == false)									
			{
				uisObj.depth = 217;								//ピースが最前列に来る
				// Snapping needs both a position within fSnapDistance and the upright rotation; a
				// close piece at the wrong angle stays loose.
				if(chkSnapRange())								//ターゲット位置に吸着できるか
				{
					GetComponent<UIDragObject>().enabled = false;	//ドラッグ出来ないように
					
					bClear = true;									//クリア！
					uisObj.depth = 215;								//そんで、絵札より後ろに隠れる
					
					//----------------
					//  綺麗にはめる
					//----------------
					gameObject.transform.position = v3CorrectPos;
					gameObject.transform.rotation = Quaternion.Euler(0f, 0f, 0f);
					
					//------------------
					//  行われても困るので、OnClickを無効に
					//------------------
					foreach (BoxCollider bcObj in bcObjs)
					{
						bcObj.enabled = false;						
					}

					goUIRoot.GetComponent<View8>().setPieceCorrect();	//ピースが合った報告
				}
			}
			//----------------------
			//  ピースを掴んだ時
			//----------------------
			else
			{
				uisObj.depth = 216;									//表示順を落とす（Scope側に触れられないよう）
			}
		}
	}

	private bool chkSnapRange()
	{
		//--------------------------------
		//  ピースの場所が合ってるかどうか
		//--------------------------------
		if(Vector3.Distance(this.transform.position, v3CorrectPos) < fSnapDistance)
		{
			//--------------------------------
			//  ピースが正しい回転位置にあるか
			//--------------------------------
			if(iShufleRotateNum == 4)	//初期回転量4がピッタリの回転。
			{
				return true;
			}
		}
		return false;
	}
}
