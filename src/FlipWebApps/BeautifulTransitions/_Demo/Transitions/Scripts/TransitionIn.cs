/*
 * Brings UI objects in and out through TransitionHelper and pairs each transition with SetActive,
 * so an object is shown before its in-transition and hidden at or after its out-transition. Awake
 * records the first instance in the static instence, and other scripts use it to drive panels they
 * pass in. Start can run an in-transition on this object's own GameObject. The delayed hide runs
 * as a coroutine on this component, so the object being hidden can be a different one.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace FlipWebApps.BeautifulTransitions._Demo.Transitions.Scripts
{

    public class TransitionIn : MonoBehaviour
    {
        /// <summary>
        /// Holds the first instance to wake; later instances leave it unchanged.
        /// </summary>
        public static TransitionIn instence = null;
        public GameObject targetObject;

        public bool autoTransition = true;

        void Awake()
        {
            if (instence == null)
            {
                instence = this;
            }
        }
        // Use this for initialization
        void Start()
        {
            if (autoTransition)
            {
                FlipWebApps.BeautifulTransitions.Scripts.Transitions.TransitionHelper.TransitionIn(transform.gameObject);
            }
        }

        public void TransitionInButton()
        {
            // Activates targetObject but runs the transition on this component's own GameObject.
            targetObject.SetActive(true);
            FlipWebApps.BeautifulTransitions.Scripts.Transitions.TransitionHelper.TransitionIn(transform.gameObject);
        }

        public void TransitionInButton(GameObject go)
        {
            go.SetActive(true);
            FlipWebApps.BeautifulTransitions.Scripts.Transitions.TransitionHelper.TransitionIn(go);
        }

        public void TransitionOutButton(GameObject go)
        {
            FlipWebApps.BeautifulTransitions.Scripts.Transitions.TransitionHelper.TransitionOut(go);
            go.SetActive(false);
        }
        public void TransitionOutButton(GameObject go, bool check)
        {
            FlipWebApps.BeautifulTransitions.Scripts.Transitions.TransitionHelper.TransitionOut(go);
            // Without check, the object stays active after its out-transition.
            if (check)
            {
                StartCoroutine(wait(go));
            }
        }
        /// <summary>
        /// Transition Out slowly with time
        /// </summary>
        /// <param name="go"></param>
        public void TransitionOutButtonWithTime(GameObject go)
        {
            FlipWebApps.BeautifulTransitions.Scripts.Transitions.TransitionHelper.TransitionOut(go);
            StartCoroutine(wait(go));
        }

        IEnumerator wait(GameObject go)
        {
            yield return new WaitForSeconds(0.2f);
            go.SetActive(false);
        }

    }
}
