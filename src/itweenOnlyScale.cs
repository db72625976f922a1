/*
 * On Start, scales this object to the set local scale over scalingtime seconds. When Istrue is
 * set, it also starts a ping-pong scale to the same target.
 */
using UnityEngine;

public class itweenOnlyScale : MonoBehaviour
{

    public float xNewScl;
    public float yNewScl;
    public float zNewScl;

    public float scalingtime;
    public bool Istrue;
    void Start()
    {
        iTween.ScaleTo(this.gameObject, iTween.Hash("x", xNewScl, "y", yNewScl, "z", zNewScl, "islocal", true, "time", scalingtime, "easetype", iTween.EaseType.linear));
        if(Istrue)
        {
            iTween.ScaleTo(this.gameObject, iTween.Hash("x",xNewScl, "y" , yNewScl, "z", zNewScl , "islocal" , true, "time",scalingtime, "easetype", iTween.EaseType.linear , "looptype", "pingpong"));
	}
    }

    void Update()
    {

    }
}
