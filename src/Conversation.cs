/*
 * A dialogue asset holding an ordered array of lines, which DialogueManager reads by index up to
 * the last index.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "New Conversation", menuName = "Dialogue/New Conversation")]
public class Conversation : ScriptableObject
{
    [SerializeField] private DialogueLine[] allLines;

    public DialogueLine GetLineByIndex(int index) {
        return allLines[index];
    }

    /// <summary>
    /// Returns the last valid index rather than the count. Three lines give 2, and an empty array
    /// gives -1.
    /// </summary>
    public int GetLength() {
        return allLines.Length - 1;
    }
}
