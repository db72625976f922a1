using UnityEngine;

public class MoveLeftToRight : MonoBehaviour
{
    public CurrentSide CurrentSide = CurrentSide.Right;

    public void MoveObject(float Distence)
    {
        // A positive Distence moves the object left, and y and z go to 0 over 2 seconds.
        iTween.MoveTo(gameObject, new Vector3(gameObject.transform.localPosition.x - Distence, 0, 0), 2f);
    }
}
