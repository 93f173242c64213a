using UnityEngine;

public class CompuType : MonoBehaviour {

    public TextMesh text;
    public float interval = 0.05f;  // Seconds per letter
    public bool busy;

    private string _message = string.Empty;
    private float _timer;

    public void SetMessage(string message, Color color) {
        text.text = string.Empty;
        text.color = color;
        _message = message;
        _timer = interval;
        busy = message.Length > 0;
    }

    void Update () {
        _timer -= Time.deltaTime;
        while (busy && _timer <= 0) {
            text.text += _message[text.text.Length];
            _timer += interval;
            busy = text.text.Length < _message.Length;
        }
    }
}
