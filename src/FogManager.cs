/*
 * Moves the fog object across the screen in a loop by rewriting its TweenPosition. Start sets the
 * first path; each frame Update checks whether the object's X has reached the goal of 560 and, if
 * so, resets and restarts the tween with a new path and duration.
 */
using UnityEngine;

public class FogManager : MonoBehaviour {

    private float endPositionX = 560.0f;
    private float startPositionX;
    private float startPositionY;
    private float endPositionY;
    private float fogSpeed;
    private int iFogTurnNo;

	// Use this for initialization
	void Start () {
        creatNewtweenPosition();
	}
	
	// Update is called once per frame
	void Update () {
        resetTween();
	}

    //位置情報の作成
    private void creatNewtweenPosition()
    {
        // Only the first pass picks a random start X, so the fog can begin partway across; later
        // passes start at -500. The goal Y copies the start Y, so the path is level.
        iFogTurnNo++;  //ループ実行回数カウント

        //「スタート位置」X座標の更新
        if (iFogTurnNo == 1)        //初回のみ
            startPositionX = Random.Range(-500, 560);    //第１引数,下限値(含む), 第２引数,ランダムで取得するX座標上限値
        else
            startPositionX = -500.0f;

        //「スタート位置」Y座標の更新
        startPositionY = Random.Range(-320, 320);            //(第１引数,下限値(含む), 第２引数,Y座標ランダムで取得する上限値)

        // 「ゴール位置」Y座標の更新
        endPositionY = startPositionY;

        // 現在のTweenPosition情報を取得し、X座標とY座標の更新を行う
        gameObject.GetComponent<TweenPosition>().from.x = startPositionX;
        gameObject.GetComponent<TweenPosition>().from.y = startPositionY;
        gameObject.GetComponent<TweenPosition>().to.x = endPositionX;
        gameObject.GetComponent<TweenPosition>().to.y = endPositionY;
    }

    //速度の作成
    private void creatNewSpeed()
    {
        // The int overload of Random.Range excludes its upper bound, so the duration is a whole
        // number of seconds from 5 to 69. The first pass keeps the component's own duration.
        fogSpeed = Random.Range(5, 70);                 //(第１引数,移動時間下限値(含む), 第２引数,移動時間上限値)
        gameObject.GetComponent<TweenPosition>().duration = fogSpeed;
    }

    //位置情報のリセット
    private void resetTween()
    {
        if (gameObject.transform.localPosition.x == endPositionX)      //「ゴール位置」に到達したとき
        {
            gameObject.GetComponent<TweenPosition>().Reset();          //Tweenのリセット

            gameObject.GetComponent<TweenPosition>().enabled = true;   //Tweenの起動
            creatNewtweenPosition();                                   //新データの作成
            creatNewSpeed();
        }
    }
}
