/*
 * Moves a zombie toward an object tagged "target" on the NavMesh and switches its animator between
 * moving, attacking and idle. After a two-second delay, Start polls for the target every 0.3
 * seconds. Once the target is found, Update re-aims the agent every frame.
 */
using UnityEngine;
using UnityEngine.AI;

public class ZombieAI_Agent : MonoBehaviour
{
    private GameObject target;
    // to follow player
    private NavMeshAgent agent;
    private Animator anim;
    private bool IsPlayerFind;

    public bool FollowTarget = true;
    public float attackDistence = .3f;

    void Start()
    {
        agent = GetComponent<NavMeshAgent>();
        anim = GetComponent<Animator>();
        if (!IsPlayerFind)
        {
            InvokeRepeating("CheckPlayer", 2, 0.3f);
        }

    }

    void Update()
    {
        if (!FollowTarget) return;

        if (target != null)
        {
            anim.SetBool("IsMove", true);
            agent.destination = target.transform.position;
            // remainingDistance reads Infinity while the distance is unknown, and that must not
            // count as in range. With attackDistence 0.3, the zombie attacks within 0.3 units and
            // faces the target.
            if (agent.remainingDistance != Mathf.Infinity && agent.remainingDistance <= attackDistence)
            {
                anim.SetBool("IsAttack", true);
                anim.SetBool("IsMove", false);
                transform.LookAt(target.transform.position);
            }
            else
            {
                anim.SetBool("IsMove", true);
                anim.SetBool("IsAttack", false);
            }
        }
        else
        {
            anim.Play("Zombie_Idle");
        }
    }

    private void CheckPlayer()
    {
        if (target == null)
        {
            target = GameObject.FindGameObjectWithTag("target");
            // The poll keeps running after a hit, and IsPlayerFind turns true only on the next
            // call.
            IsPlayerFind = false;
        }
        else
        {
            IsPlayerFind = true;
        }
    }

    private void Check()
    {
        target = GameObject.FindGameObjectWithTag("target");

    }

}
