/*
 * Plays a boss cutscene on enable by hiding the player UI and disableObject, turning off camera
 * and starting two timers. After time seconds, camera and disableObject come back and mianObject
 * is destroyed. After timeForWalk seconds, the agent walks to destination. Update watches for its
 * arrival. The public methods switch cameras, the second boss and particles, and EnableUi undoes
 * the UI hiding.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

public class DestroyMonsterCamera : MonoBehaviour
{
    public float time,timeForWalk;
    public GameObject camera;
    public GameObject disableObject,mianObject;
    public Animator anim;
    public NavMeshAgent agent;
    public Transform destination;
    bool IsStop;
    bool IsWalk;
    public GameObject boss,boss2;
    public GameObject cam2;
    public CanvasGroup PlayerUi;
    private void OnEnable() {
        disableObject.SetActive(false);
        camera.GetComponent<Camera>().enabled = false;
        StartCoroutine(wait());
        StartCoroutine(StartWalk());
        PlayerUi.alpha = 0;
        PlayerUi.interactable = false;
        PlayerUi.blocksRaycasts = false;
    }

    IEnumerator StartWalk()
    {
        yield return new WaitForSeconds(timeForWalk);
        agent.SetDestination(destination.position);
        anim.SetBool("IsWalk",true);
        IsWalk = true;
    }

    IEnumerator wait()
    {
        yield return new WaitForSeconds(time);
        camera.GetComponent<Camera>().enabled = true;
        disableObject.SetActive(true);       
        Destroy(mianObject);
    }

    private void Update() {
        // Runs only once, because clearing IsWalk keeps this block from using the agent after it
        // is destroyed below.
        if(IsWalk && agent.remainingDistance <= agent.stoppingDistance)
        {
            Debug.Log("Boss Reached");
            IsWalk = false;
            IsStop = true;
            anim.SetBool("IsJump",true);
            // The added Rigidbody hands the object over to physics once the agent no longer moves
            // it.
            agent.gameObject.AddComponent<Rigidbody>();
            Destroy(agent);
            Invoke("WaitForDownForce",1f);
        }
    }

    void WaitForDownForce()
    {
        boss.GetComponent<Animator>().applyRootMotion = false;
    }

    public void DisableThisCam()
    {
        Debug.Log("bossssssssssssssssssssssssss");
        // This disables the Camera on this object, not the one in the camera field.
        GetComponent<Camera>().enabled = false;
        boss.gameObject.SetActive(false);
    }

    public void EnableBoss2()
    {
        boss2.SetActive(true);
    }

    public void EnableSecondCam()
    {
        cam2.SetActive(true);
        // Invoke finds the method by name, and cam2 needs at least one child for EnablePartical.
        Invoke("EnablePartical",0.5f);
    }

    void EnablePartical()
    {
        cam2.transform.GetChild(0).gameObject.SetActive(true);
    }

    public void EnableParticalmouth()
    {
        boss.transform.GetChild(0).gameObject.SetActive(true);

    }

    public void EnableUi()
    {
        PlayerUi.alpha = 1;
        PlayerUi.interactable = true;
        PlayerUi.blocksRaycasts = true;
    }
}
