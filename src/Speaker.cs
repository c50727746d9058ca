/*
 * An asset marking a dialogue speaker. IsPlayer selects which nameplate and focus animation are
 * shown.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "New Speaker", menuName = "Dialogue/New Speaker")]
public class Speaker : ScriptableObject
{
    public bool IsPlayer;
}
