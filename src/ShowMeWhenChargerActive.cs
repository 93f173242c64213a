/*
 * Shows this object's renderer only while the ElectricCharger on it or a parent reports active,
 * checked every frame.
 */
using UnityEngine;

[RequireComponent(typeof(ElectricCharger))]
public class ShowMeWhenChargerActive : MonoBehaviour {

    protected ElectricCharger _electricCharger;

    void Start()
    {
       _electricCharger = GetComponentInParent<ElectricCharger>();
    }


    void Update() {
        gameObject.GetComponent<Renderer>().enabled = _electricCharger.isActive();
    }
}
