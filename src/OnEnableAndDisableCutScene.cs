/*
 * Holds two static flags, both false until set, shared by every instance.
 */
using UnityEngine;

public class OnEnableAndDisableCutScene : MonoBehaviour
{
    public static bool IsFirst;
    public static bool IsCompanionFirst;
}
