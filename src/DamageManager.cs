/*
 * A script with no behaviour that only carries one public int.
 */
using UnityEngine;

public class DamageManager : MonoBehaviour
{
    public int hp;
}
