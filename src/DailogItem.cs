using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A dialog box with its close button, headline and description.
/// </summary>
[System.Serializable]
public class DailogItem
{
    public GameObject DailogBox;
    public Button ExitDailog;
    public Text HeadLine;
    public Text Description;
}

[System.Serializable]
public class DailogText
{
    public string Name;
    public string Description;
}
