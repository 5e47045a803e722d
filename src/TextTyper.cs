using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Types a message into the Text on this object one letter at a time; a new message starts over.
/// </summary>
[RequireComponent(typeof(Text))]
public class TextTyper : MonoBehaviour
{
    public float letterDelay = 0.05f;

    public void StartTexting(string message)
    {
        StopAllCoroutines();
        StartCoroutine(TypeText(message));
    }

    IEnumerator TypeText(string message)
    {
        Text text = GetComponent<Text>();
        text.text = string.Empty;
        foreach (char letter in message)
        {
            text.text += letter;
            yield return new WaitForSeconds(letterDelay);
        }
    }
}
