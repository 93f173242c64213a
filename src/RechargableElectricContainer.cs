using UnityEngine;

public class RechargableElectricContainer : ElectricContainer {

    public float maxRechargeRate = 1;

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public float charge(float value)
    {
        float start = storedCharge;
        storedCharge += value;
        if (storedCharge > maxCharge){storedCharge = maxCharge;}
        else if (storedCharge < 0) { storedCharge = 0; }
        // Returns the amount actually applied after clamping to 0..maxCharge. With 0.9 stored and
        // a max of 1, charge(0.5) returns 0.1.
        return storedCharge - start;
    }
}
