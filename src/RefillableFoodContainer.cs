using UnityEngine;

public class RefillableFoodContainer : FoodContainer
{
    public float maxFillRate = 1;

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public float refill(float value)
    {
        float start = storedFood;
        storedFood += value;
        if (storedFood > maxFood){storedFood = maxFood;}
        else if (storedFood < 0) { storedFood = 0; }
        // Returns the change after clamping to 0..maxFood. With 0.8 stored and a max of 1,
        // refill(-1) returns -0.8.
        return storedFood - start;
    }
}
