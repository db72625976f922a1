// Stand-in for the Daily Rewards asset (not its code): its claim button gives one prize a calendar
// day; the days run on through the list of rewards and wrap. Both are kept in PlayerPrefs, and a
// claim raises onClaimPrize with the day, counted from 1.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace NiobiumStudios
{
    [Serializable]
    public class Reward
    {
        public int reward;
    }

    public class DailyRewardsCore<T> : MonoBehaviour where T : DailyRewardsCore<T>
    {
        public static T instance;

        void Awake()
        {
            instance = (T)this;
        }
    }

    public class DailyRewards : DailyRewardsCore<DailyRewards>
    {
        const string LastClaimKey = "DailyRewardsLastClaim";
        const string LastDayKey = "DailyRewardsLastDay";

        public List<Reward> rewards = new List<Reward>();

        public static event Action<int> onClaimPrize;

        public Reward GetReward(int day) => rewards[day - 1];

        public void ClaimPrize()
        {
            string today = DateTime.Now.ToString("yyyy-MM-dd");
            if (PlayerPrefs.GetString(LastClaimKey) == today) return;
            int day = PlayerPrefs.GetInt(LastDayKey) % rewards.Count + 1;
            PlayerPrefs.SetInt(LastDayKey, day);
            PlayerPrefs.SetString(LastClaimKey, today);
            onClaimPrize?.Invoke(day);
        }
    }
}
