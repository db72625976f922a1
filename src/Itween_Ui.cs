/*
 * On Start, runs three separate linear iTween tweens on this object in local space, each with its
 * own duration. The move and the scale ping-pong between the start values and the set targets, and
 * the rotation repeats.
 */
using UnityEngine;

public class Itween_Ui : MonoBehaviour
{
    public float xNew;
    public float yNew;
    public float zNew;
    public float xNewRot;
    public float yNewRot;
    public float zNewRot;

    public float xNewScl;
    public float yNewScl;
    public float zNewScl;

    public float movingtime;
    public float rotatingtime;
    public float scalingtime;

    void Start () {
    
            iTween.MoveTo(this.gameObject, iTween.Hash("x",xNew,"y",yNew ,"z",zNew, "islocal", true, "time", movingtime, "easetype", iTween.EaseType.linear , "looptype" , iTween.LoopType.pingPong ));
            // Loop restarts from the starting rotation on each cycle instead of reversing.
            iTween.RotateTo(this.gameObject, iTween.Hash("x", xNewRot, "y", yNewRot , "z", zNewRot,"islocal", true, "time", rotatingtime, "easetype", iTween.EaseType.linear , "looptype", iTween.LoopType.loop  ));
            iTween.ScaleTo(this.gameObject, iTween.Hash("x",xNewScl, "y" , yNewScl, "z", zNewScl , "islocal" , true, "time",scalingtime, "easetype", iTween.EaseType.linear , "looptype", iTween.LoopType.pingPong));
	}
}
