// Stand-in for the Beautiful Transitions asset's TransitionHelper (not its code): it scales the object
// in from 0 to 1, or out to 0, with iTween. Its callers activate and deactivate the object themselves.
using UnityEngine;

namespace FlipWebApps.BeautifulTransitions.Scripts.Transitions
{
    public static class TransitionHelper
    {
        public static void TransitionIn(GameObject target)
        {
            target.transform.localScale = new Vector3(0, 0, 0);
            iTween.ScaleTo(target, iTween.Hash("x", 1f, "y", 1f, "z", 1f, "islocal", true, "time", 0.3f, "easetype", iTween.EaseType.easeOutBack));
        }

        public static void TransitionOut(GameObject target) =>
            iTween.ScaleTo(target, iTween.Hash("x", 0f, "y", 0f, "z", 0f, "islocal", true, "time", 0.2f, "easetype", iTween.EaseType.linear));
    }
}
