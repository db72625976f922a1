/*
 * References to the objective panel plus the rank images and text fields shown for a selected
 * level.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class ObjectivePanal
{
    public GameObject objectivepanal;
    public Image[] rank;
    public Text fuelDeduct;
    public Text cash;
    public Text Gold;
    public Text missionHeadline;
    public Text missionStatment;
}
