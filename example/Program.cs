using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Object = UnityEngine.Object;

// The host: plays the Unity engine's part frame by frame and the player's part, and prints what a player would see.
public static class Program {

    private const float Frame = 0.05f;
    private static readonly Dictionary<string, string> _shown = new Dictionary<string, string>();

    public static void Main() {
        Scenes.Register();
        SceneManager.LoadScene(0);
        Run(1, () => false);
        Console.WriteLine("The player presses a key.");
        Input.anyKey = true;
        Run(1, () => Object.FindObjectOfType<ShipController>() != null);
        Input.anyKey = false;
        ShipController ship = Object.FindObjectOfType<ShipController>();

        Walk(Scenes.batteryA);
        Interact();
        Walk(Scenes.charger);
        Interact();
        Run(10, () => Scenes.batteryA.storedCharge >= Scenes.batteryA.maxCharge);
        Interact();
        Handle(ship, ship.shields);
        Run(60, () => ship.alert.text.text != string.Empty);
        Walk(Scenes.batteryB);
        Interact();
        Handle(ship, ship.helm);
        Console.WriteLine("The dog lies down and leaves the next crisis be.");
        Run(600, () => SceneManager.GetActiveScene().buildIndex == 3);
        Score score = Object.FindObjectOfType<Score>();
        Console.WriteLine($"Game over: {score.death}, {score.value} treats.");
    }

    // Docks the carried battery in the system, waits for the treats and takes them from the dispenser.
    private static void Handle(ShipController ship, Consumer system) {
        Walk(system);
        Interact();
        Run(60, () => ship.dispenser.biscuits > 0);
        Walk(ship.dispenser);
        Console.WriteLine("The dog presses the dispenser's button.");
        ship.dispenser.DoButtonPressAction();
    }

    // Steps frames until the condition holds or the time is up, printing what changed.
    private static void Run(float seconds, Func<bool> done) {
        for (float end = Time.time + seconds; Time.time < end && !done();) {
            Engine.Step(Frame);
            Show("scene", SceneManager.GetActiveScene().buildIndex.ToString());
            CompuType console = Object.FindObjectOfType<CompuType>();
            if (console != null && (!console.busy || console.text.text.EndsWith("\n"))) {
                Show("console", console.text.text.Replace('\n', ' ').Trim());
            }
            ShipController ship = Object.FindObjectOfType<ShipController>();
            if (ship != null) {
                Show("hint", ship.alert.text.text);
                Show("health", ship.health.ToString("P0"));
                Show("battery A", Scenes.batteryA.storedCharge.ToString("0.0"));
                Show("battery B", Scenes.batteryB.storedCharge.ToString("0.0"));
                Show("treats", Scenes.dog.GetComponent<Score>().text.text);
                Show("tip", Scenes.tip.iconObject.sprite?.name ?? "none");
            }
        }
    }

    private static void Show(string what, string value) {
        if (!_shown.TryGetValue(what, out string last) || last != value) {
            _shown[what] = value;
            Console.WriteLine($"{Time.time,7:0.00}s {what}: {value}");
        }
    }

    // Walks the dog until its grabber, one step ahead of it, reaches the target.
    private static void Walk(Component target) {
        Transform dog = Scenes.dog.transform;
        Run(20, () => {
            Vector3 way = target.transform.position - Vector3.forward - dog.position;
            dog.position += way.magnitude < 0.2f ? way : way.normalized * 0.2f;
            return way.magnitude < 0.01f;
        });
    }

    private static void Interact() {
        Scenes.dog.Interact();
        Console.WriteLine($"{Time.time,7:0.00}s the dog interacts: {Scenes.dog.GetComponent<AudioSource>().clip.name} sound");
    }
}
