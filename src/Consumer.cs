using UnityEngine;

public class Consumer : MonoBehaviour {

    public float rate = 0.02f;  // Charge drawn per second
    public bool isConsuming;

    void Update () {
        ElectricContainer battery = GetComponentInChildren<ElectricContainer>();
        isConsuming = battery != null && battery.storedCharge > 0;
        if (isConsuming) {
            battery.storedCharge = Mathf.Max(0, battery.storedCharge - rate * Time.deltaTime);
        }
    }
}
