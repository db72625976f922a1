/*
 * On enable, switches to the cutscene by hiding playerCam and moving compainonFollowObj to local z
 * 492 in 0.1 seconds. After time seconds, root motion on the player's Animator is turned off. One
 * second later, the player's collider is disabled, playerCam returns and mainCutObject is
 * destroyed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Level4CutScene : MonoBehaviour
{
    public float time;
    public GameObject playerCam,player,mainCutObject;
    public GameObject compainonFollowObj;
    private void OnEnable() {
        playerCam.SetActive(false);
        StartCoroutine(waitForPhysicsAdd());
        iTween.MoveTo(compainonFollowObj, iTween.Hash("z",492f,"islocal", true, "time", 0.1f, "easetype",iTween.EaseType.linear));
    }

    IEnumerator waitForPhysicsAdd()
    {
        yield return new WaitForSeconds(time);
        player.GetComponent<Animator>().applyRootMotion = false;
        StartCoroutine(waitforDestroy());
    }

    IEnumerator waitforDestroy()
    {
        yield return new WaitForSeconds(1f);
        player.GetComponent<CapsuleCollider>().enabled = false;
        playerCam.SetActive(true);
        Destroy(mainCutObject);
    }
}
