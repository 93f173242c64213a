/*
 * Drives the ship's crisis loop from the title scene onward: starting on a key press, handling a
 * crisis for treats and its return after downtime, damage up to game over, a docked system
 * blocking handling, and shield damage reduction. Only keeps a single crisis and zeroes firsttime
 * and waittime, so each test's timings come from that crisis alone.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class ShipTests : GameTest {

    private static ShipController Only(int crisis) {
        ShipController ship = Ship();
        ship.crises = new[] { ship.crises[crisis] };
        ship.firsttime = 0;
        ship.waittime = 0;
        return ship;
    }

    [Fact]
    public void TitleWaitsForAKeyThenActivatesTheShipAndTheVoice() {
        SceneManager.LoadScene(0);
        Run(1);
        Assert.Null(Object.FindObjectOfType<ShipController>());
        Input.anyKey = true;
        Run(0.25f);
        Assert.Null(Object.FindObjectOfType<StartGame>());
        Assert.NotNull(Object.FindObjectOfType<ShipController>());
        Assert.NotNull(Object.FindObjectOfType<VoiceQueue>());
    }

    [Fact]
    public void HandledCrisisAwardsTreatsAndComesAgainAfterDowntime() {
        ShipController ship = Only(0);
        Crisis crisis = ship.crises[0];
        Dock(Scenes.batteryA, ship.shields, 1);
        Run(1.25f);
        Assert.Equal(crisis.hint, ship.alert.text.text);
        // The console types the crisis message with each space turned into a line break.
        Assert.Equal(crisis.message.Replace(' ', '\n'), Object.FindObjectOfType<CompuType>().text.text);
        Assert.True(RunUntil(() => ship.dispenser.biscuits == crisis.treatsOnHandled, 7));
        Assert.Equal("", ship.alert.text.text);
        Run(0.125f);
        Assert.Same(ship.crisisAvertedClip, Object.FindObjectOfType<VoiceQueue>().GetComponent<AudioSource>().clip);
        // No alert may reappear for 0.7 downtime minus a quarter second, yet the hint must return
        // within a further half downtime.
        Assert.False(RunUntil(() => ship.alert.text.text != "", ship.downtime * 0.7f - 0.25f));
        Assert.True(RunUntil(() => ship.alert.text.text == crisis.hint, ship.downtime * 0.5f));
    }

    [Fact]
    public void UnhandledCrisisDamagesTheShipUntilTheGameIsOver() {
        ShipController ship = Only(0);
        ship.crises[0].dps = 0.3f;
        Assert.True(RunUntil(() => ship.health < 1, 3));
        // With dps at 0.3 the first hit takes 0.6, leaving 0.4.
        Assert.Equal(0.4f, ship.health, 4);
        Assert.True(Object.FindObjectOfType<ScreenShake>().amplitude > 0.1f);
        Assert.True(RunUntil(() => Object.FindObjectOfType<CompuType>().text.text == "HULL\nDAMAGED", 4));
        // Build index 3 is the scene reached once health runs out; by then the ship is gone and
        // Score records SHIP_DESTROYED.
        Assert.True(RunUntil(() => SceneManager.GetActiveScene().buildIndex == 3, 4));
        Assert.Null(Object.FindObjectOfType<ShipController>());
        Assert.Equal(Score.Deaths.SHIP_DESTROYED, Object.FindObjectOfType<Score>().death);
    }

    [Fact]
    public void ForbiddenSystemBlocksHandlingAndBreakingItSlidesTheTimers() {
        ShipController ship = Only(1);
        Dock(Scenes.batteryA, ship.helm, 1);
        Dock(Scenes.batteryB, ship.weapons, 1);
        Run(0.5f);
        float handled = ship.crisishandledtimer;
        // While batteryB sits in weapons, the handled timer stays frozen.
        Run(1);
        Assert.Equal(handled, ship.crisishandledtimer);
        Scenes.batteryB.transform.parent = null;
        Run(1);
        handled = ship.crisishandledtimer;
        float unhandled = ship.crisisunhandledtimer;
        Scenes.batteryA.transform.parent = null;
        Run(0.5f);
        // Half a second after both batteries leave, the handled timer grows by more than 0.8 and
        // the unhandled one by more than 0.4.
        Assert.True(ship.crisishandledtimer > handled + 0.8f);
        Assert.True(ship.crisisunhandledtimer > unhandled + 0.4f);
    }

    [Fact]
    public void ShieldsCutDamageToAFifthAndANeverEndingCrisisOutlastsItsTimer() {
        ShipController ship = Only(1);
        Crisis crisis = ship.crises[0];
        crisis.neverEnds = true;
        crisis.unhandledDuration = 1;
        Dock(Scenes.batteryA, ship.shields, 1);
        RunUntil(() => ship.health < 1, 3);
        // With the shields powered, one hit is dps times soundInterval divided by 5; once shields
        // are forbidden, the full product applies.
        Assert.Equal(crisis.dps * crisis.soundInterval / 5, 1 - ship.health, 4);
        crisis.shieldsForbidden = true;
        float before = ship.health;
        RunUntil(() => ship.health < before, 3);
        Assert.Equal(crisis.dps * crisis.soundInterval, before - ship.health, 4);
        // neverEnds keeps the hint up although the unhandledDuration of 1 has long passed;
        // clearing it ends the crisis unhandled and pays treatsOnUnhandled.
        Assert.Equal(crisis.hint, ship.alert.text.text);
        crisis.neverEnds = false;
        crisis.treatsOnUnhandled = 4;
        Run(0.125f);
        Assert.Equal(4, ship.dispenser.biscuits);
    }
}
