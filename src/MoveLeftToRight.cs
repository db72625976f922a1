using UnityEngine;

public class MoveLeftToRight : MonoBehaviour
{
    public CurrentSide CurrentSide = CurrentSide.Right;

    public void MoveObject(float Distence)
    {
        // A positive Distence moves the object left, and local y and z go to 0 over 2 seconds.
        iTween.MoveTo(gameObject, iTween.Hash("x", gameObject.transform.localPosition.x - Distence, "y", 0, "z", 0, "islocal", true, "time", 2f));
    }
}
