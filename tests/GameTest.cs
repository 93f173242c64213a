using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest {

    protected GameTest() {
        Engine.Clear();
        Scenes.Register();
    }

    protected static ShipController Ship() {
        Scenes.Ship();
        Scenes.Voice();
        return UnityEngine.Object.FindObjectOfType<ShipController>();
    }

    protected static void Run(float seconds) {
        RunUntil(() => false, seconds);
    }

    protected static bool RunUntil(Func<bool> done, float seconds) {
        for (float end = Time.time + seconds; Time.time < end;) {
            Engine.Step(0.125f);
            if (done()) return true;
        }
        return false;
    }

    protected static void Dock(ElectricContainer battery, Component system, float charge) {
        battery.storedCharge = charge;
        battery.transform.parent = system.GetComponentInChildren<SphereCollider>().transform;
    }

    protected static void Reach(Component target) {
        Scenes.dog.transform.position = target.transform.position - Vector3.forward;
    }
}
