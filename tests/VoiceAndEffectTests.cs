/*
 * Checks the voice queue and several small effect components. The first test queues clips and a
 * responder bank's reply, then reads the console text and the audio source as time steps. The
 * second attaches effect components to one bare object, sends it animation messages, and follows
 * the camera, shake, emission and beam state across fixed time steps.
 */
using UnityEngine;
using Xunit;

public class VoiceAndEffectTests : GameTest {

    /// <summary>
    /// A one-second clip, so the next queued voice is due one second after this one starts.
    /// </summary>
    private static AudioClip Clip() {
        return new AudioClip { length = 1 };
    }

    [Fact]
    public void VoicesPlayInTurnOnceEachWhileTheConsoleTypesThemAndResponsesJoinThem() {
        ResponderBank bank = new GameObject("Bank").AddComponent<ResponderBank>();
        bank.responses = new[] { new Response { voice = Clip(), message = "WOOF", color = new Color(0, 0, 1) } };
        ShipController ship = Ship();
        VoiceQueue voice = Object.FindObjectOfType<VoiceQueue>();
        AudioSource source = voice.GetComponent<AudioSource>();
        TextMesh console = Object.FindObjectOfType<CompuType>().text;
        Run(0.125f);
        AudioClip first = Clip(), urgent = Clip();
        voice.Play(first, "HI THERE", Color.clear);
        // These two repeat the first call's message or its clip, and triggerResponse(1) points
        // past the single response; none of them is expected to play before the bank's response.
        voice.Play(Clip(), "HI THERE", Color.clear);
        voice.Play(first, "OTHER", Color.clear);
        bank.triggerResponse(1);
        bank.triggerResponse(0);
        Run(0.125f);
        Assert.Equal("HI", console.text);
        Run(0.75f);
        // Typing adds one word at a time, joined by a line break.
        Assert.Equal("HI\nTHERE", console.text);
        Assert.Same(first, source.clip);
        Run(0.25f);
        Assert.Same(bank.responses[0].voice, source.clip);
        Assert.Equal(new Color(0, 0, 1), console.color);
        voice.ImmediateAnnounce(urgent, "NOW", Color.clear);
        Assert.Same(urgent, source.clip);
        // ImmediateAnnounce switches the clip at once and clears the console instead of waiting
        // its turn.
        Assert.Equal("", console.text);
    }

    [Fact]
    public void CameraFollowsAndShakesLightsPulseBeamsFlashAnimationEventsTriggerAndTreadsVanish() {
        Ship();
        Transform rig = Object.FindObjectOfType<SmoothFollow>().transform;
        ScreenShake shake = Object.FindObjectOfType<ScreenShake>();
        shake.amplitude = 1;
        Scenes.dog.transform.position = new Vector3(4, 0, 0);
        GameObject thing = new GameObject("Thing");
        Material material = thing.AddComponent<MeshRenderer>().material;
        material.SetColor("_EmissionColor", new Color(1, 1, 1));
        thing.AddComponent<PulseLight>();
        GameObject[] beams = { new GameObject("Beam"), new GameObject("Beam") };
        beams[0].AddComponent<MeshRenderer>();
        beams[1].AddComponent<MeshRenderer>().enabled = false;
        thing.AddComponent<shoot>().beams = beams;
        thing.AddComponent<status_cryo>();
        thing.AddComponent<tread_destruction>();
        Animator animator = thing.AddComponent<Animator>();
        thing.SendMessage("up");
        thing.SendMessage("no_bat");
        // The up message passes through as its own trigger, while no_bat fires drain.
        Assert.Equal(new[] { "up", "drain" }, animator.triggers);
        Run(0.25f);
        // Shake amplitude falls from 1 to 0.81 within a quarter second.
        Assert.Equal(0.81f, shake.amplitude, 4);
        Color glow = material.GetColor("_EmissionColor");
        Assert.True(beams[1].GetComponent<MeshRenderer>().enabled);
        Run(1.125f);
        Assert.NotEqual(glow, material.GetColor("_EmissionColor"));
        Assert.False(beams[0].GetComponent<MeshRenderer>().enabled);
        Run(0.25f);
        Assert.True(beams[0].GetComponent<MeshRenderer>().enabled);
        Assert.False(beams[1].GetComponent<MeshRenderer>().enabled);
        // The rig sits 5 above and 8 behind the dog at (4, 0, 0), looking forward along z and
        // down.
        Assert.True((rig.position - new Vector3(4, 5, -8)).magnitude < 0.01f);
        Assert.True(rig.forward.z > 0 && rig.forward.y < 0);
        Run(8.25f);
        Assert.NotNull(Object.FindObjectOfType<shoot>());
        // The shoot component is still present about 9.9 seconds after setup but gone by about
        // 10.4 seconds.
        Run(0.5f);
        Assert.Null(Object.FindObjectOfType<shoot>());
    }
}
