using UnityEngine;

public class ResponderBank : MonoBehaviour {

    public Response[] responses;
    private VoiceQueue _voice;

    // Use this for initialization
    void Start () {
        _voice = FindObjectOfType<VoiceQueue>();
    }
	
	// Update is called once per frame
	void Update () {
		
	}


    public void triggerResponse(int index)
    {
        // An out-of-range index or a missing VoiceQueue is ignored silently.
        if (_voice != null && index >= 0 && index < responses.Length)
        {
            _voice.Play(responses[index]);
        }
    }
}
