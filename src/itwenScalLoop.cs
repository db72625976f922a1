/*
 * On Start, scales this object back and forth between its start scale and the set local scale,
 * taking scalingtime seconds for each leg.
 */
using UnityEngine;

public class itwenScalLoop : MonoBehaviour
{

    public float xNewScl;
    public float yNewScl;
    public float zNewScl;

    public float scalingtime;
    void Start()
    {
        iTween.ScaleTo(this.gameObject, iTween.Hash("x", xNewScl, "y", yNewScl, "z", zNewScl, "islocal", true, "time", scalingtime, "easetype", iTween.EaseType.linear , "looptype", iTween.LoopType.pingPong));
    }
}
