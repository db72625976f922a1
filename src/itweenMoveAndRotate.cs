/*
 * On Start, moves, rotates and scales this object in local space with linear iTween tweens. The
 * move ping-pongs and the rotation restarts on each cycle, while the scale runs once and stops at
 * its target.
 */
using UnityEngine;

public class itweenMoveAndRotate : MonoBehaviour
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
        // iTween also accepts the loop type as the string pingpong.
        iTween.MoveTo(this.gameObject, iTween.Hash("x",xNew,"y",yNew ,"z",zNew, "islocal", true, "time", movingtime, "easetype", iTween.EaseType.linear , "looptype" , "pingpong" ));
        iTween.RotateTo(this.gameObject, iTween.Hash("x", xNewRot, "y", yNewRot , "z", zNewRot,"islocal", true, "time", rotatingtime, "easetype", iTween.EaseType.linear , "looptype", iTween.LoopType.loop  ));
        iTween.ScaleTo(this.gameObject, iTween.Hash("x",xNewScl, "y" , yNewScl, "z", zNewScl , "islocal" , true, "time",scalingtime, "easetype", iTween.EaseType.linear));
    }
	
}
