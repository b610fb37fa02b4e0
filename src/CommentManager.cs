/*
 * Makes one scene object visible, chosen by a stage number and a comment number. The component
 * stores itself in a static field when it wakes, so other scripts can call getComment through that
 * field without holding a reference.
 */
using UnityEngine;

public class CommentManager : MonoBehaviour {

    /// <summary>
    /// Holds the instance that woke most recently; if a scene has more than one, the later Awake
    /// overwrites the earlier.
    /// </summary>
    public static CommentManager instance;

    public GameObject goStage1_fukidashi1;
    public GameObject goStage1_fukidashi2;
    public GameObject goStage1_fukidashi3;
    public GameObject goStage1_fukidashi4;
    public GameObject goStage1_fukidashi5;
    public GameObject goStage1_fukidashi6;
    public GameObject goStage1_fukidashi7;
    public GameObject goStage1_fukidashi8;

    public GameObject goStage2_fukidashi1;

	// Use this for initialization
	void Awake () {
	    // Set in Awake so that other scripts can already use instance in their own Start methods.
	    instance = this;
	}

    /// <summary>
    /// Only ever activates objects and never hides one, so earlier calls stay visible. Numbers with
    /// no case do nothing: getComment(2, 3) passes through both switches unchanged.
    /// </summary>
    public void getComment(int stageNo, int CommentNo)
    {
        switch (stageNo)
        {
            case 1:
                // Stage 1 maps comment numbers 1 to 8 onto the eight matching fields.
                switch (CommentNo)
                {
                    case 1:
                        goStage1_fukidashi1.SetActive(true);
                        break;
                    case 2:
                        goStage1_fukidashi2.SetActive(true);
                        break;
                    case 3:
                        goStage1_fukidashi3.SetActive(true);
                        break;
                    case 4:
                        goStage1_fukidashi4.SetActive(true);
                        break;
                    case 5:
                        goStage1_fukidashi5.SetActive(true);
                        break;
                    case 6:
                        goStage1_fukidashi6.SetActive(true);
                        break;
                    case 7:
                        goStage1_fukidashi7.SetActive(true);
                        break;
                    case 8:
                        goStage1_fukidashi8.SetActive(true);
                        break;
                }
                break;
            case 2:
                // Stage 2 handles only comment 1; any other number is ignored.
                switch (CommentNo)
                {
                    case 1:
                        goStage2_fukidashi1.SetActive(true);
                        break;
                }
                break;

        }

    }
}
