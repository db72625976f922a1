/*
 * Ends this object's attack animation when it touches a damageable object whose DamageManager
 * reports hp at or below zero.
 */
using UnityEngine;
[RequireComponent(typeof(BoxCollider))]
public class DamageOpponent : MonoBehaviour
{
    public int Damage = 10;
    public int HitForce = 3000;

    private void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.GetComponent<CustomDamager>() != null)
        { 
            if(collision.gameObject.GetComponentInParent<DamageManager>().hp <= 0)
            {
                GetComponentInParent<Animator>().SetBool("IsAttack", false);
            }
        }
    }
}
