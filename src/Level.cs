/*
 * Serializable inspector data for one level button: the scene to load, rank, fuel multiplier, cash
 * and gold rewards, and mission text.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class Level
{
    public Button LevelButton;
    public string LevelSceneName;
    public FuelDeduct fuelDeduct;
    public Rank rank;
    public int cash;
    public int Gold;
    [TextArea(2, 5)]
    public string missionHeadline;
    [TextArea(2, 5)]
    public string missionStatment;

}
