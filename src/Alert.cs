using UnityEngine;

public class Alert : MonoBehaviour {

    public Color color;
    public TextMesh text;

    private VoiceQueue _voice;

    void Start () {
        _voice = FindObjectOfType<VoiceQueue>();
    }

    public void SetAlert(AudioClip clip, string message, string hint) {
        _voice.Play(clip, message, color);
        text.text = hint;
    }

    public void ClearAlert() {
        text.text = string.Empty;
    }
}
