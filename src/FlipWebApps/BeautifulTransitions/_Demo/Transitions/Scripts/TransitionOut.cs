/*
 * Runs an out-transition on its own GameObject, either at Start when autoTransition is set or from
 * a button. After the button's transition, a coroutine deactivates targetObject two seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace FlipWebApps.BeautifulTransitions._Demo.Transitions.Scripts
{

    public class TransitionOut : MonoBehaviour
    {
        public static TransitionIn instence = null;
        public GameObject targetObject;

        public bool autoTransition = false;
        // Use this for initialization
        void Start()
        {
            if (autoTransition)
            {
                FlipWebApps.BeautifulTransitions.Scripts.Transitions.TransitionHelper.TransitionOut(transform.gameObject);
            }

        }

        public void TransitionOutButton()
        {
            FlipWebApps.BeautifulTransitions.Scripts.Transitions.TransitionHelper.TransitionOut(transform.gameObject);
            StartCoroutine(wait());
        }
        IEnumerator wait()
        {
            // The two-second delay counts scaled game time, so a Time.timeScale of zero keeps
            // targetObject active.
            yield return new WaitForSeconds(2f);
            targetObject.SetActive(false);
        }
    }
}
