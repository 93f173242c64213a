/*
 * Exercises the dog's side of the game through the GameTest helpers and scene objects: carrying,
 * docking and throwing batteries with their sounds, animation trigger and tip icons, charging and
 * draining with the battery meter, container clamping, and biscuits moving from the dispenser to
 * the score. Each test builds the ship with Ship() and then steps time by fixed amounts before
 * asserting, so the expected values depend on those step lengths.
 */
using UnityEngine;
using Xunit;

public class PlayerTests : GameTest {

    [Fact]
    public void DogGrabsDocksKeepsAndThrowsBatteriesAndTipsShowWhatItCanDo() {
        ShipController ship = Ship();
        Interaction dog = Scenes.dog;
        AudioSource audio = dog.GetComponent<AudioSource>();
        // Read afresh on each call, because the tip swaps its icon as the dog's situation changes.
        Sprite icon() => Scenes.tip.iconObject.sprite;
        dog.transform.position = Scenes.tip.transform.position;
        Run(0.125f);
        Assert.Same(Scenes.tip.pickupTip, icon());
        Assert.True(Scenes.tip.GetComponent<AudioSource>().isPlaying);
        Reach(Scenes.batteryA);
        dog.Interact();
        Assert.Same(dog.carry, Scenes.batteryA.transform.parent);
        Assert.Same(dog.pickupSound, audio.clip);
        Assert.Contains("grab", dog.GetComponent<Animator>().triggers);
        Assert.Same(Scenes.tip.dropoffTip, icon());
        Reach(ship.shields);
        dog.Interact();
        Assert.Same(ship.shields.transform, Scenes.batteryA.transform.parent.parent);
        Assert.Same(dog.connectSound, audio.clip);
        Run(0.125f);
        Assert.Null(icon());
        // The shields already hold batteryA, so this second dock is expected to fail, leaving
        // batteryB in the dog's carry slot with the fail sound.
        Reach(Scenes.batteryB);
        dog.Interact();
        Reach(ship.shields);
        dog.Interact();
        Assert.Same(dog.carry, Scenes.batteryB.transform.parent);
        Assert.Same(dog.failSound, audio.clip);
        Reach(ship.dispenser);
        dog.Interact();
        Assert.Null(Scenes.batteryB.transform.parent);
        // Interacting at the dispenser throws the battery: it is unparented and moves along
        // positive z.
        Assert.True(Scenes.batteryB.GetComponent<Rigidbody>().velocity.z > 0);
        Assert.Same(dog.dropSound, audio.clip);
    }

    [Fact]
    public void ChargerChargesSystemsDrainAndTheMeterShowsTheCharge() {
        ShipController ship = Ship();
        RechargableBatteryWithMeter battery = Scenes.batteryA;
        Renderer light = Scenes.charger.GetComponent<Renderer>();
        Material bar = battery.bars[0].GetComponent<MeshRenderer>().material;
        // Starting at 0.25, one second on the charger reaches 0.5, so charging runs at 0.25 per
        // second and the meter lights bars 0 to 2 but not bar 3.
        Dock(battery, Scenes.charger, 0.25f);
        Run(1);
        Assert.Equal(0.5f, battery.storedCharge, 4);
        Assert.True(Scenes.charger.isActive() && light.enabled);
        Assert.True(battery.bars[2].activeSelf && !battery.bars[3].activeSelf);
        Assert.Equal(battery.colors[2], bar.color);
        Color glow = bar.GetColor("_EmissionColor");
        // Three more seconds at that rate would pass 1, so the charge stops at 1 and the charger
        // and its light switch off.
        Run(3);
        Assert.NotEqual(glow, bar.GetColor("_EmissionColor"));
        Assert.Equal(1, battery.storedCharge);
        Assert.False(Scenes.charger.isActive() || light.enabled);
        Dock(battery, ship.shields, 0.01f);
        Run(0.125f);
        Assert.True(ship.shields.isConsuming);
        Run(0.5f);
        Assert.Equal(0, battery.storedCharge);
        Assert.False(ship.shields.isConsuming);
    }

    [Fact]
    public void ContainersClampAtBothEndsAndReturnWhatChanged() {
        RechargableElectricContainer battery = new GameObject("Battery").AddComponent<RechargableElectricContainer>();
        // Traced with a capacity of 1: from 0, adding 0.75 returns 0.75; adding 1 stops at 1 and
        // returns 0.25; adding -2 stops at 0 and returns -1.
        Assert.Equal(0.75f, battery.charge(0.75f));
        Assert.Equal(0.25f, battery.charge(1));
        Assert.Equal(-1, battery.charge(-2));
        RefillableFoodContainer food = new GameObject("Bowl").AddComponent<RefillableFoodContainer>();
        Assert.Equal(0.75f, food.refill(0.75f));
        Assert.Equal(0.25f, food.refill(1));
        Assert.Equal(-1, food.refill(-2));
    }

    [Fact]
    public void DispenserGivesItsBiscuitsToTheScore() {
        ShipController ship = Ship();
        Score score = Scenes.dog.GetComponent<Score>();
        ship.dispenser.AwardBiscuits(2);
        ship.dispenser.DoButtonPressAction();
        Assert.Equal("2 Treats", score.text.text);
        new GameObject("Spam").AddComponent<treat_spam>().target = ship.dispenser.gameObject;
        // Starting from the 2 treats shown after the button press, the spammer must bring six more
        // within 1.5 seconds to reach 8.
        Run(1.5f);
        Assert.Equal(8, score.value);
    }
}
