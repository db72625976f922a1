/*
 * Serializable inspector data for one episode: flags that choose which objective fields the level
 * screen fills, three milestone reward types, and the episode's levels.
 */
using UnityEngine;

[System.Serializable]
public class Episods
{
    public string Name;          
    public bool isGold;          
    public bool isFuel;          
    public bool isCash;          
    public bool isMissionHeadLine;
    public bool isMissionStatment;
    public GameObject Episod;
    public int TotalLevel;
    public RewardType FirstReward;
    public RewardType SecondReward;
    public RewardType ThirdReward;
    public Level[] levels;
}
