/*
 * Asset holding one response's clips, text and colour; VoiceQueue plays its voice, message and
 * colour.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "Response", menuName = "Game/Response", order = 1)]
public class Response : ScriptableObject
{
    public AudioClip sound;
    public string message;
    public string hint;
    public Color color;
    public AudioClip voice;
}
