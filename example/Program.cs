// The start plays the engine's part: it builds the scene in code and runs frames on typed commands.
using System;
using System.Linq;
using DefaultNamespace;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

// Saved high scores are printed once, before any scene object exists; with no saved file the list
// is empty and nothing is printed.
foreach (HighScoreEntry entry in new HighScoreManager().AllScores)
{
    Console.WriteLine(entry.name + " " + entry.score);
}
Scene scene = new Scene();
// Each input line is one command; the screen is printed after every line, known command or not,
// and the loop ends when input runs out.
for (string line; (line = Console.ReadLine()) != null; Console.Write(scene.Screen()))
{
    string[] words = line.Split(' ');
    // A command is a word and an argument split on single spaces: "wait 1.5" runs 90 frames,
    // "shoot 2" aims at spot 2, and any other first word only reprints the screen.
    if (words[0] == "wait")
    {
        scene.Wait(float.Parse(words[1]));
    }
    else if (words[0] == "shoot")
    {
        scene.Shoot(words[1]);
    }
}

// The scene, art and sound as blank named placeholders; the tests build it too. Fields are set before Awake.
public class Scene
{
    public const float Step = 1 / 60f;
    public readonly UiManager ui;
    public readonly TimeJewel jewel;
    public readonly TextMeshPro title = new GameObject("title").AddComponent<TextMeshPro>();
    public readonly SpawnLocation[] spots = new SpawnLocation[3];
    /// <summary>
    /// Robbers alternate colour by index, so robbers 0 and 2 are RED and 1 and 3 are BLUE, as the
    /// tests' sprite names show.
    /// </summary>
    public readonly Robber[] robbers = new Robber[4];
    public readonly Shootable sign = Prop("sign", -6);
    public readonly Shootable burger = Prop("burger", 6);

    public Scene()
    {
        GameObject managers = new GameObject("managers");
        // The managers object starts inactive so the AddComponent calls below wake nothing;
        // switching it on at the end runs each manager's Awake and OnEnable in the order added,
        // after clips, HUD texts and the robber and spot arrays are filled in.
        managers.SetActive(false);
        managers.AddComponent<AudioSource>();
        // Enum.GetNames lists SFX names in value order, so with values counted from 0 the clip at
        // index k is the one PlaySFX picks for value k, and its name is what the "sound:" lines
        // print.
        managers.AddComponent<SoundManager>().clips = Enum.GetNames<SFX>().Select(n => new AudioClip { name = n }).ToArray();
        managers.AddComponent<ScoreManager>();
        managers.AddComponent<ColourManager>();
        GameManager game = managers.AddComponent<GameManager>();
        ui = managers.AddComponent<UiManager>();
        managers.AddComponent<dontdestroyonload>();
        ui.uiRoot = new GameObject("HUD");
        ui.seconds = new GameObject("seconds").AddComponent<TextMeshProUGUI>();
        ui.miliseconds = new GameObject("miliseconds").AddComponent<TextMeshProUGUI>();
        ui.score = new GameObject("score").AddComponent<TextMeshProUGUI>();
        ui.score.text = "00000";

        jewel = new GameObject("time jewel").AddComponent<TimeJewel>();
        jewel.image = jewel.gameObject.AddComponent<Image>();
        jewel.image.sprite = jewel.red = new Sprite { name = "red jewel" };
        jewel.blue = new Sprite { name = "blue jewel" };

        for (int i = 0; i < spots.Length; i++)
        {
            // Spots stand at x = -4, 0 and 4, each with a move target 1.5 above it; only spot 2
            // mirrors its robber.
            spots[i] = Make("spot " + i, 4 * i - 4, 0).AddComponent<SpawnLocation>();
            spots[i].moveTarget = Make("target " + i, 4 * i - 4, 1.5f).transform;
            spots[i].cover = new GameObject("cover " + i);
            spots[i].FlipSpriteHorizontally = i == 2;
        }
        for (int i = 0; i < robbers.Length; i++)
        {
            GameObject robber = new GameObject("robber");
            // Robbers are switched off before Robber is added, so none wakes until the game sends
            // it out.
            robber.SetActive(false);
            robber.AddComponent<SpriteRenderer>();
            Robber r = robbers[i] = robber.AddComponent<Robber>();
            r.colourState = (ColourState)(i % 2);
            r.aliveSprite = new Sprite { name = r.colourState + " alive" };
            r.deadSprite = new Sprite { name = r.colourState + " dead" };
            r.errorSprite = new Sprite { name = r.colourState + " error" };
        }
        game.robbers = robbers;
        game.spawnLocations = spots;
        burger.gameObject.AddComponent<Burger>();
        title.gameObject.AddComponent<ShowTextInFront>();
        managers.SetActive(true);
    }

    private static GameObject Make(string name, float x, float y)
    {
        GameObject gameObject = new GameObject(name);
        gameObject.transform.position = new Vector3(x, y, 0);
        return gameObject;
    }

    private static Shootable Prop(string name, float x)
    {
        GameObject prop = Make(name, x, 3);
        Shootable shootable = prop.AddComponent<Shootable>();
        WiggleOnShoot wiggle = prop.AddComponent<WiggleOnShoot>();
        (wiggle.wiggleTime, wiggle.wiggleIntensity) = (0.5f, 0.2f);
        return shootable;
    }

    /// <summary>
    /// Only active robbers count, so one that has hidden but still holds its old spot is not found;
    /// the result is null when no robber is out there.
    /// </summary>
    private Robber RobberAt(string spot) =>
        robbers.FirstOrDefault(r => r.gameObject.activeSelf && r.assignedSpawnLocation.gameObject.name == spot);

    public void Wait(float seconds)
    {
        // Time is rounded to whole frames: 0.5 s runs 30 frames and 0.001 s runs none.
        for (int frame = 0; frame < MathF.Round(seconds / Step); frame++)
        {
            Engine.RunFrame(Step);
        }
    }

    public void Shoot(string target)
    {
        // Anything but sign or burger is read as a spot index, so "1" looks up the robber at "spot
        // 1".
        Shootable shootable = target == "sign" ? sign : target == "burger" ? burger
            : RobberAt("spot " + target)?.GetComponent<Shootable>();
        if (shootable == null)
        {
            Console.WriteLine("nothing stands at " + target);
        }
        shootable?.Shoot();
        // One frame runs after the hit so Update sees HasJustBeenShot before LateUpdate clears it;
        // the frame passes even when nothing was hit.
        Wait(Step);
    }

    public string Screen()
    {
        // The HUD line appears only while the HUD root is active; each spot then shows its
        // robber's sprite and position, or whether its cover is up.
        string screen = ui.uiRoot.activeSelf ? $"time {ui.seconds.text}{ui.miliseconds.text}, score {ui.score.text}\n" : "";
        screen += $"jewel {jewel.image.sprite.name}, title order {title.renderer.sortingOrder}\n";
        foreach (SpawnLocation spot in spots)
        {
            Robber robber = RobberAt(spot.gameObject.name);
            screen += spot.gameObject.name + ": " + (robber == null ? spot.cover.activeSelf ? "cover" : "open"
                : robber.GetComponent<SpriteRenderer>().sprite.name + " at " + robber.transform.position) + "\n";
        }
        return screen + $"sign at {sign.transform.position}, burger at {burger.transform.position}\n";
    }
}
