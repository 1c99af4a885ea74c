/*
 * Plays scripted stretches of game time on a freshly built Scene and checks the HUD, robbers,
 * colour swaps, props and saved high scores. The constructor clears the engine's object and tween
 * lists and sends console output to a buffer, so each "sound:" line the AudioSource prints can be
 * searched. Static Instance fields outlive a test; the shown managers overwrite theirs in Awake,
 * and UiManager's is cleared by hand.
 */
using System;
using System.IO;
using DefaultNamespace;
using UnityEngine;
using Xunit;

// Each test plays a fresh scene built by the start; one class runs them one at a time.
public class GameTests
{
    private readonly StringWriter _sounds = new StringWriter();
    private readonly Scene _scene;

    public GameTests()
    {
        Engine.Reset();
        // Left set, this would still point at the previous test's HUD, and the round test shows
        // that a UiManager arriving while Instance is held switches itself off.
        UiManager.Instance = null;
        Console.SetOut(_sounds);
        _scene = new Scene();
    }

    private static (string, int) Look(Robber robber) =>
        (robber.GetComponent<SpriteRenderer>().sprite.name, robber.GetComponent<SpriteRenderer>().sortingOrder);

    /// <summary>
    /// Turns the robber's spot into its index, the form Scene.Shoot expects.
    /// </summary>
    private void Shoot(Robber robber) => _scene.Shoot(Array.IndexOf(_scene.spots, robber.assignedSpawnLocation).ToString());

    [Fact]
    public void RoundCountsDownOnTheOneHudThenStopsAndHidesIt()
    {
        _scene.Wait(0.5f);
        Assert.True(GameManager.Instance.ActivePlayMode && _scene.ui.uiRoot.activeSelf);
        // 0.5 + 29.6 = 30.1 s passes the 30 s levelLength, so play has stopped and the clock reads
        // zero.
        _scene.Wait(29.6f);
        Assert.False(GameManager.Instance.ActivePlayMode || _scene.ui.uiRoot.activeSelf);
        Assert.Equal("0.00", _scene.ui.seconds.text + _scene.ui.miliseconds.text);
        _scene.ui.SetTime(12.345f);
        // 12.345 shows as "12" and ".34": the hundredths are cut, not rounded.
        Assert.Equal(("12", ".34"), (_scene.ui.seconds.text, _scene.ui.miliseconds.text));
        UiManager second = new GameObject("second HUD").AddComponent<UiManager>();
        Assert.False(UiManager.Instance != _scene.ui || second.gameObject.activeSelf);
    }

    [Fact]
    public void RobberPopsOutMirroredWhereTheSpotFlipsThenHidesBackWhenNotShot()
    {
        SpawnLocation spot = _scene.spots[2];
        // With spots 0 and 1 taken, the first spawn, about a second in, can only use spot 2; the
        // raised interval then stops further spawns.
        _scene.spots[0].spotInUse = _scene.spots[1].spotInUse = true;
        _scene.Wait(1.6f);
        GameManager.Instance.spawnInterval = 100;
        Robber robber = _scene.robbers[0];
        Assert.Equal((spot.moveTarget.position, new Vector3(-1, 1, 1)), (robber.transform.position, robber.transform.localScale));
        Assert.Equal(("RED alive", -5), Look(robber));
        Assert.False(spot.cover.activeSelf);
        Assert.Contains("sound: Appear", _sounds.ToString());
        _scene.Wait(0.8f);
        Assert.True(robber.gameObject.activeSelf);
        _scene.Wait(1.9f);
        Assert.False(robber.gameObject.activeSelf || spot.spotInUse);
        Assert.Equal(spot.transform.position, robber.transform.position);
        Assert.Contains("sound: Hide", _sounds.ToString());
    }

    [Fact]
    public void RightColourShotScoresWrongColourCostsAndAComebackStartsFresh()
    {
        // 1.1 s is past the first spawn, which sends robbers[0], a RED robber, out while the
        // colour is still RED.
        _scene.Wait(1.1f);
        Robber robber = _scene.robbers[0];
        SpawnLocation spot = robber.assignedSpawnLocation;
        Shoot(robber);
        Assert.Equal(("00100", "RED dead"), (_scene.ui.score.text, Look(robber).Item1));
        Assert.Contains("sound: BurglarHit\nsound: BurglarOw", _sounds.ToString());
        _scene.Wait(0.55f);
        Assert.False(robber.gameObject.activeSelf || spot.spotInUse || !spot.cover.activeSelf);
        // The next spawn sends the same robber out again: its old hit must not kill it.
        _scene.Wait(0.5f);
        Assert.Equal(("00100", "RED alive"), (_scene.ui.score.text, Look(robber).Item1));
        _scene.Wait(1.5f);
        // By about 3.7 s in, the next spawn has sent robbers[1], since robbers[0] is out again; it
        // is BLUE while the colour stays RED until 5 s, so each shot at it is a wrong-colour hit.
        robber = _scene.robbers[1];
        float y = robber.transform.position.y;
        Shoot(robber);
        Assert.Equal((("BLUE error", -1), Vector3.one), (Look(robber), robber.transform.localScale));
        Assert.Contains("sound: Error", _sounds.ToString());
        Shoot(robber);
        _scene.Wait(0.8f);
        Assert.Equal((0, y + 2.5f), (ScoreManager.Instance.score, robber.transform.position.y));
        Shoot(robber);
        Assert.Equal(-1, ScoreManager.Instance.score);
    }

    [Fact]
    public void ColourSwapsAndTheJewelFollows()
    {
        // 5.1 s passes the first swap at 5 s; the next 5 s reach about 10.1 s, past the second.
        _scene.Wait(5.1f);
        Assert.Equal((ColourState.BLUE, "blue jewel"), (ColourManager.Instance.CurrentColour, _scene.jewel.image.sprite.name));
        _scene.Wait(5f);
        Assert.Equal((ColourState.RED, "red jewel"), (ColourManager.Instance.CurrentColour, _scene.jewel.image.sprite.name));
        Assert.Matches("ColourSwapBlue(.|\n)*ColourSwapRed", _sounds.ToString());
    }

    [Fact]
    public void ShotPropShakesOnceTheBurgerStaysAndTheTitleIsInFront()
    {
        Vector3 sign = _scene.sign.transform.position, burger = _scene.burger.transform.position;
        _scene.Shoot("sign");
        _scene.Shoot("burger");
        _scene.Wait(0.25f);
        Assert.NotEqual(sign, _scene.sign.transform.position);
        Assert.Equal(burger, _scene.burger.transform.position);
        // A hit during the shake is dropped, so the sign is back when the first shake ends.
        _scene.Shoot("sign");
        // 0.25 + 0.3 s passes the 0.5 s wiggleTime the scene gives props.
        _scene.Wait(0.3f);
        Assert.Equal((sign, 100), (_scene.sign.transform.position, _scene.title.renderer.sortingOrder));
    }

    [Fact]
    public void HighScoresComeBackFromTheSavedFileAndADtdIsRefused()
    {
        // A fresh temporary folder holds no saved file, so the list starts empty.
        Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
        Assert.Empty(new HighScoreManager().AllScores);
        string file = Directory.CreateDirectory(Application.persistentDataPath + "/HighScores").FullName + "/highscores.xml";
        File.WriteAllText(file, "<Leaderboard><entries><HighScoreEntry><name>Ann</name><score>12</score></HighScoreEntry></entries></Leaderboard>");
        HighScoreEntry entry = Assert.Single(new HighScoreManager().AllScores);
        Assert.Equal(("Ann", 12), (entry.name, entry.score));
        // A document type declaration makes reading fail with InvalidOperationException, even with
        // an otherwise valid root.
        File.WriteAllText(file, "<!DOCTYPE Leaderboard []><Leaderboard/>");
        Assert.Throws<InvalidOperationException>(() => new HighScoreManager().AllScores);
    }
}
