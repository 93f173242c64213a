using UnityEngine;

public class FoodContainer : MonoBehaviour {

    public float storedFood;
    public float maxFood = 1;
}
