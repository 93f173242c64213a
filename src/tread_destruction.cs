using UnityEngine;

public class tread_destruction : MonoBehaviour {

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        // The object goes 10 seconds after its first frame. Later calls only repeat the schedule.
        Destroy(gameObject, 10);
	}
}
