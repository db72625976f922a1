/*
 * Serializable pair of UI images for one reward milestone: its icon and its tick.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class Images
{
    public Image AchiverPoint;
    public Image Check;
}
