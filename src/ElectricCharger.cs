using UnityEngine;

public class ElectricCharger : MonoBehaviour {

    private bool _active;

    void Update () {
        RechargableElectricContainer battery = GetComponentInChildren<RechargableElectricContainer>();
        _active = battery != null && battery.charge(battery.maxRechargeRate * Time.deltaTime) > 0;
    }

    public bool isActive() {
        return _active;
    }
}
