using UnityEngine;
using UnityEngine.SceneManagement;

// The host's part of the scenes: the plainest set of objects that the game scripts need, made as the Unity editor would.
public static class Scenes {

    public static Interaction dog;
    public static RechargableBatteryWithMeter batteryA, batteryB;
    public static ElectricCharger charger;
    public static Tip tip;

    public static void Register() {
        SceneManager.Register(0, Title);
        SceneManager.Register(1, Ship);
        SceneManager.Register(2, Voice);
        SceneManager.Register(3, () => { });
    }

    public static void Title() {
        new GameObject("Title").AddComponent<StartGame>();
    }

    public static void Ship() {
        GameObject player = Make("DogCaptain", 0, 0);
        player.tag = "Player";
        player.AddComponent<SphereCollider>();
        player.AddComponent<Animator>();
        player.AddComponent<AudioSource>();
        player.AddComponent<Score>().text = Make("Treats", 0, 0, player.transform).AddComponent<TextMesh>();
        dog = player.AddComponent<Interaction>();
        dog.grabber = Make("Grabber", 0, 1, player.transform).AddComponent<SphereCollider>();
        dog.grabber.radius = 0.8f;
        dog.grabber.isTrigger = true;
        dog.carry = Make("Carry", 0, 0.5f, player.transform).transform;
        dog.pickupSound = Clip("pickup");
        dog.dropSound = Clip("drop");
        dog.connectSound = Clip("connect");
        dog.failSound = Clip("fail");

        GameObject rig = Make("CameraRig", 0, -8);
        SmoothFollow follow = rig.AddComponent<SmoothFollow>();
        follow.distance = 8;
        follow.height = 5;
        GameObject cam = Make("Camera", 0, 0, rig.transform);
        cam.AddComponent<Camera>();
        cam.AddComponent<ScreenShake>();

        GameObject chargerObject = Make("Charger", 2, -6);
        chargerObject.AddComponent<ShowMeWhenChargerActive>();
        chargerObject.AddComponent<MeshRenderer>().enabled = false;
        charger = chargerObject.GetComponent<ElectricCharger>();
        Dropoff(chargerObject.transform);
        batteryA = Battery("BatteryA", -4, 0);
        batteryB = Battery("BatteryB", -2, 0.5f);
        tip = Make("Tip", -3, -3).AddComponent<Tip>();
        tip.gameObject.AddComponent<AudioSource>().clip = Clip("tip");
        SphereCollider tipArea = tip.gameObject.AddComponent<SphereCollider>();
        tipArea.radius = 1.5f;
        tipArea.isTrigger = true;
        tip.iconObject = Make("Icon", 0, 0, tip.transform).AddComponent<SpriteRenderer>();
        tip.pickupTip = new Sprite { name = "pickup icon" };
        tip.dropoffTip = new Sprite { name = "dropoff icon" };

        ShipController ship = Make("Ship", 0, 0).AddComponent<ShipController>();
        ship.reactor = ShipSystem("Reactor", -8);
        ship.shields = ShipSystem("Shields", -4);
        ship.weapons = ShipSystem("Weapons", 0);
        ship.cryo = ShipSystem("Cryo", 4);
        ship.helm = ShipSystem("Helm", 8);
        ship.dispenser = Make("Dispenser", 6, -3).AddComponent<dogtreath_giving>();
        ship.alert = Make("Alert", 0, 3).AddComponent<Alert>();
        ship.alert.text = ship.alert.gameObject.AddComponent<TextMesh>();
        ship.alert.color = new Color(1, 0, 0);
        ship.firsttime = 5;
        ship.downtime = 10;
        ship.waittime = 2;
        ship.crisisAvertedClip = Clip("crisis averted");
        ship.sources = new[] { Make("Hull", 0, 0).AddComponent<AudioSource>() };
        AudioClip[] calm = { Clip("hum") }, noise = { Clip("crash") };
        ship.crises = new[] {
            new Crisis { alert = Clip("siren"), message = "METEOR SHOWER AHEAD", hint = "Power the shields!", shieldsNeeded = true,
                handledDuration = 4, unhandledDuration = 40, soundInterval = 2, treatsOnHandled = 3, handledSounds = calm, unhandledSounds = noise, screenShake = 0.3f, dps = 0.05f },
            new Crisis { alert = Clip("hail"), message = "PEACE ENVOY HAILING", hint = "Helm on, weapons off!", helmNeeded = true, weaponsForbidden = true,
                handledDuration = 4, unhandledDuration = 40, soundInterval = 2, treatsOnHandled = 2, handledSounds = calm, unhandledSounds = noise, screenShake = 0.2f, dps = 0.05f },
        };
        ship.damageLevels = new[] {
            new Response { voice = Clip("damaged"), message = "HULL DAMAGED", color = new Color(1, 1, 0) },
            new Response { voice = Clip("lost"), message = "SHIP LOST", color = new Color(1, 0, 0) },
        };
    }

    public static void Voice() {
        VoiceQueue voice = Make("Voice", 0, 0).AddComponent<VoiceQueue>();
        voice.targetCompuType = Make("Console", 0, 4);
        voice.targetCompuType.AddComponent<CompuType>().text = voice.targetCompuType.AddComponent<TextMesh>();
    }

    private static GameObject Make(string name, float x, float z, Transform parent = null) {
        GameObject made = new GameObject(name);
        made.transform.parent = parent;
        made.transform.localPosition = new Vector3(x, 0, z);
        return made;
    }

    private static AudioClip Clip(string name) {
        return new AudioClip { name = name, length = 1 };
    }

    private static void Dropoff(Transform system) {
        GameObject spot = Make("Dropoff", 0, 0, system);
        spot.layer = LayerMask.NameToLayer("Dropoffs");
        spot.AddComponent<SphereCollider>().isTrigger = true;
    }

    private static Consumer ShipSystem(string name, float x) {
        Consumer system = Make(name, x, 6).AddComponent<Consumer>();
        Dropoff(system.transform);
        return system;
    }

    private static RechargableBatteryWithMeter Battery(string name, float x, float charge) {
        GameObject body = Make(name, x, -3);
        body.layer = LayerMask.NameToLayer("Pickups");
        body.AddComponent<Rigidbody>();
        body.AddComponent<SphereCollider>().radius = 0.3f;
        RechargableBatteryWithMeter battery = body.AddComponent<RechargableBatteryWithMeter>();
        battery.storedCharge = charge;
        battery.maxRechargeRate = 0.25f;
        battery.bars = new GameObject[4];
        for (int i = 0; i < battery.bars.Length; i++) {
            battery.bars[i] = Make("Bar", 0, 0, body.transform);
            battery.bars[i].AddComponent<MeshRenderer>();
        }
        battery.colors = new[] { new Color(1, 0, 0), new Color(1, 0.5f, 0), new Color(1, 1, 0), new Color(0.5f, 1, 0), new Color(0, 1, 0) };
        return battery;
    }
}
