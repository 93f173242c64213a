using UnityEngine;

public class ElectricContainer : MonoBehaviour {

    public float storedCharge;
    public float maxCharge = 1;
}
