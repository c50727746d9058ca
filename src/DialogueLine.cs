/*
 * One dialogue entry: a speaker, its text, and flags for stopping the voiceover and naming the
 * clerk.
 */
using UnityEngine;
[System.Serializable]
public class DialogueLine
{
    public Speaker speaker;
    [TextAreaAttribute]
    public string dialogue;
    public bool IsFirstLine;
    public bool IsWallaceIntroduction;
}
