/*
 * Wraps Unity PlayerPrefs so game progress, currencies, unlocks and timestamps are read and
 * written through one static class with fixed key strings. Each getter reads one key and each
 * setter writes one key, with no caching, so values are shared by every scene that calls them.
 * Some keys are built by joining a constant with episode, level or other string arguments, which
 * gives each episode or level its own stored value. Integer getters without a default argument
 * return 0 for a key that was never written. Setters do not call PlayerPrefs.Save, so writes rely
 * on Unity's own flush.
 */
using UnityEngine;

public static class PlayerPrefManager
{
    #region PlayerPref keys
    const string gold = "gold";
    const string money = "money";
    #endregion

    #region PlayerPref setter and getters

    public static int GetGold()
    {
        return PlayerPrefs.GetInt(PlayerPrefManager.gold);
    }
    /// <summary>
    /// Returns the stored gold, or the given value when the gold key has never been written; the
    /// parameterless overload falls back to 0 instead.
    /// </summary>
    public static int GetGold(int set)
    {
        return PlayerPrefs.GetInt(PlayerPrefManager.gold,set);
    }
    public static void SetGold(int set)
    {
        PlayerPrefs.SetInt(PlayerPrefManager.gold, set);
    }

    public static int GetMoney()
    {
        return PlayerPrefs.GetInt(PlayerPrefManager.money);
    }

    /// <summary>
    /// Same fallback rule as GetGold(int): the argument is returned only while no money value
    /// exists.
    /// </summary>
    public static int GetMoney(int set)
    {
        return PlayerPrefs.GetInt(PlayerPrefManager.money, set);
    }


    public static void SetMoney(int set)
    {
        PlayerPrefs.SetInt(PlayerPrefManager.money, set);
    }

	const string LevelStar = "LevelStar";
	public static int GetLevelStar(string Ep, string level){
		// The key is the prefix, then episode, then level with no separator, so Ep "1" and level
		// "3" read "LevelStar13"; the setter must build the same string to hit the same slot.
		string key = LevelStar + Ep + level;
		return PlayerPrefs.GetInt(key);
	}
	public static void SetLevelStar(int set, string Ep, string level){
		string key = LevelStar + Ep + level;
		PlayerPrefs.SetInt(key, set);

	}
	const string Gun = "Gun";
	public static int GetGun ()
	{
		return PlayerPrefs.GetInt(PlayerPrefManager.Gun);
	}
	public static void SetGun (int set){
		PlayerPrefs.SetInt(PlayerPrefManager.Gun, set);
	}


	const string LastBonusClick = "LastBonusClick";
	/// <summary>
	/// PlayerPrefs.GetString gives an empty string when nothing has been stored under this key.
	/// </summary>
	public static string GetLastBonusClick(){
		return PlayerPrefs.GetString(LastBonusClick);
	}

	public static void SetLastBonusClick(string set){
		PlayerPrefs.SetString(LastBonusClick, set);
	}

	const string FirstTime = "FirstTime";
	/// <summary>
	/// Reads 0 until SetFirstTime stores something; TaptoPlayScript initializes ads only when this
	/// returns 1.
	/// </summary>
	public static int GetFirstTime(){
		return PlayerPrefs.GetInt(FirstTime);
	}

	public static void SetFirstTime(int set){
		PlayerPrefs.SetInt(FirstTime,set);
	}

	const string Spin = "spin";
	public static int GetSpin ()
	{
		return PlayerPrefs.GetInt(PlayerPrefManager.Spin);
	}
	public static void SetSpin (int set){
		PlayerPrefs.SetInt(PlayerPrefManager.Spin, set);
	}


	const string LastSpinClick = "LastSpinClick";
	public static string GetLastSpinClick(){
		return PlayerPrefs.GetString(LastSpinClick);
	}

	public static void SetLastSpinClick(string set){
		PlayerPrefs.SetString(LastSpinClick, set);
	}

	const string Vehicle = "Vehicle";
	public static int GetVehicle ()
	{
		return PlayerPrefs.GetInt(PlayerPrefManager.Vehicle);
	}
	public static void SetVehicle (int set){
		PlayerPrefs.SetInt(PlayerPrefManager.Vehicle, set);
	}
	const string Episod = "Episod";
	public static int GetEpisod(){
		return PlayerPrefs.GetInt(Episod);
	}

	public static void SetEpisod(int set){
		PlayerPrefs.SetInt(Episod, set);
	}

	const string CurrentLevel = "CurrentLevel";
	public static int GetCurrentLevel(string ep){
		// Unlike the other composite keys, the episode comes before the constant here, so ep "2"
		// gives "2CurrentLevel".
		string key = ep + CurrentLevel;
		return PlayerPrefs.GetInt(key);
	}

	public static void SetCurrentLevel(int set, string ep){
		string key = ep + CurrentLevel;
		PlayerPrefs.SetInt(key, set);
	}

	const string SkullCounting = "SkullCounting";
	public static int GetSkullCounting(string Ep){
		// One skull count per episode, for example Ep "1" gives "SkullCounting1".
		string key = SkullCounting + Ep;
		return PlayerPrefs.GetInt(key);
	}
	public static void SetSkullCounting(int set,string Ep){
		string key = SkullCounting + Ep;
		PlayerPrefs.SetInt(key, set);
	}

	public static int GetRewardSkull(string Ep, string Reward){
		// Extends the per-episode skull key with a reward string, so Ep "1" and Reward "A" give
		// "SkullCounting1A", a key separate from the plain episode count.
		string key = SkullCounting + Ep + Reward;
		return PlayerPrefs.GetInt(key);
	}
	public static void SetRewardSkull(int set,string Ep, string Reward){
		string key = SkullCounting + Ep + Reward;
		PlayerPrefs.SetInt(key, set);
	}

	const string EpisodLength = "EpisodLength";
	public static int GetEpisodLength(){
		return PlayerPrefs.GetInt(EpisodLength);
	}
	public static void SetEpisodLength(int set){
		PlayerPrefs.SetInt (EpisodLength, set);
	}
	const string CurrentLevelLength = "CurrentLevelLength";

	public static int GetCurrentEpLevelLength(string Ep){
		// One level count per episode, for example Ep "2" gives "CurrentLevelLength2".
		string key = CurrentLevelLength + Ep;
		return PlayerPrefs.GetInt (key);
	}
	/// <summary>
	/// Takes the episode before the value, the reverse of the other composite setters, so callers
	/// must keep this argument order.
	/// </summary>
	public static void SetCurrentEpLevelLength(string Ep, int set){
		string key = CurrentLevelLength + Ep;
		PlayerPrefs.SetInt(key, set);
	}

	const string GunsLock = "GunsLock";
	public static int GetGunsLock(string Cout){
		// One lock state per gun, keyed by appending the given string, for example "3" gives
		// "GunsLock3".
		string key = GunsLock + Cout;
		return PlayerPrefs.GetInt (key);
	}
	public static void SetGunsLock(int set, string Cout){
		string key = GunsLock + Cout;
		PlayerPrefs.SetInt(key, set);
	}

	const string CurrentGun = "CurrentGun";
	public static int GetCurrentGun(){
		return PlayerPrefs.GetInt (CurrentGun);
	}
	public static void SetCurrentGun(int set){
		PlayerPrefs.SetInt(CurrentGun, set);
	}

	const string Rank = "Rank";
	public static int GetRank ()
	{
		return PlayerPrefs.GetInt(PlayerPrefManager.Rank);
	}
	public static void SetRank (int set){
		PlayerPrefs.SetInt(PlayerPrefManager.Rank, set);
	}


	const string BgMusic = "BgMusic";
	public static int GetBgMusic ()
	{
		return PlayerPrefs.GetInt(PlayerPrefManager.PlayerState);
	}
	const string PlayerState = "PlayerState";
	public static void SetBgMusic (int set){
		PlayerPrefs.SetInt(PlayerPrefManager.PlayerState, set);
	}

	const string CurrentLevelGold = "CurrentLevelGold";
	const string CurrentLevelMoney = "CurrentLevelMoney";

	public static int GetCurrentLevelGold()
	{
		return PlayerPrefs.GetInt(CurrentLevelGold);
	}
	/// <summary>
	/// Returns the given value until CurrentLevelGold has been written, then the stored one.
	/// </summary>
	public static int GetCurrentLevelGold(int set)
	{
		return PlayerPrefs.GetInt(CurrentLevelGold,set);
	}
	public static void SetCurrentLevelGold(int set)
	{
		PlayerPrefs.SetInt(CurrentLevelGold, set);
	}

	public static int GetCurrentLevelMoney()
	{
		return PlayerPrefs.GetInt(CurrentLevelMoney);
	}

	/// <summary>
	/// Returns the given value until CurrentLevelMoney has been written.
	/// </summary>
	public static int GetCurrentLevelMoney(int set)
	{
		return PlayerPrefs.GetInt(CurrentLevelMoney, set);
	}


	public static void SetCurrentLevelMoney(int set)
	{
	    PlayerPrefs.SetInt(CurrentLevelMoney, set);
	}


	const string EarnMoney = "EarnMoney";
	public static int GetEarnMoney()
	{
	    return PlayerPrefs.GetInt(EarnMoney);
	}

	/// <summary>
	/// Returns the given value until EarnMoney has been written.
	/// </summary>
	public static int GetEarnMoney(int set)
	{
	    return PlayerPrefs.GetInt(EarnMoney, set);
	}


	public static void SetEarnMoney(int set)
	{
	    PlayerPrefs.SetInt(EarnMoney, set);
	}


	const string CompletedLevel = "CompletedLevel";
	public static int GetCompletedLevel()
	{
	    return PlayerPrefs.GetInt(CompletedLevel);
	}

	public static void SetCompletedLevel(int set)
	{
	    PlayerPrefs.SetInt(CompletedLevel, set);
	}

	const string LevelSceneName = "LevelSceneName";
    #endregion
}
