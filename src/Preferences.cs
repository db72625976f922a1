/*
 * Holds a level number in a lazily created single instance that lives only in memory. Setting
 * Level flushes pending PlayerPrefs writes to disk, and Reset deletes every PlayerPrefs key before
 * saving.
 */
using UnityEngine;

public class Preferences
{
    private static Preferences _instance;
    /// <summary>
    /// Starts at 1 for each new process, because nothing here writes it to PlayerPrefs.
    /// </summary>
    private int _level = 1;
    private Preferences()
    {
    }

    public static Preferences Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new Preferences();
            }
            return _instance;
        }
    }

    private void Load()
    {
    }

    private void Save()
    {
        PlayerPrefs.Save();
    }

    public void Reset()
    {
        PlayerPrefs.DeleteAll();
        PlayerPrefs.Save();
        Load();
    }

    public int Level
    {
        get { return _level; }
        set { _level = value; Save(); }
    }
}
