/*
 * Holds one static flag, false until set, shared by every instance.
 */
using UnityEngine;

public class DailyRewad : MonoBehaviour
{
    public static bool isRewarBoxActive;
}
