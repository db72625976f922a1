using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Types a text into the Text on its object one character at a time.
/// </summary>
public class TextTyper : MonoBehaviour
{
    public static TextTyper instence;
    private const float LetterDelay = 0.05f;

    private void Awake()
    {
        if (instence == null)
        {
            instence = this;
        }
    }

    public void UpdateText(string text)
    {
        StopAllCoroutines();
        StartCoroutine(TypeText(text));
    }

    public void StopTyping()
    {
        StopAllCoroutines();
    }

    IEnumerator TypeText(string text)
    {
        Text label = GetComponent<Text>();
        label.text = string.Empty;
        foreach (char letter in text)
        {
            label.text += letter;
            yield return new WaitForSeconds(LetterDelay);
        }
    }
}
