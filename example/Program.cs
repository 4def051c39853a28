// Builds the scene, plays it and prints what each job did.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using static System.Console;

// Arguments are episode, level and tutorial, defaulting to 1, 1 and 0; for example "2 3 1" plays
// episode 2, level 3 with tutorial value 1. Building the Scene sets every reference before the
// first frame, when the engine first calls Start.
var s = new Scene(Arg(0, 1), Arg(1, 1), Arg(2, 0));
GameObject n = s.neighbor, win = s.hud.levelWinPanel;
var c = n.GetComponent<NeighbourController>();
// One second is 50 frames of 0.02 s; the first frame calls Start, where defined, on each active
// object's behaviours before their first Update.
Engine.Run(1);
// For the defaults, LevelIsBuilt's first row expects timer 110 (100·1 + 10·1), no ghost, the
// agent's default speed 3.5, controller Controller1.1 and far clip 1.
WriteLine($"Level {Constant.CurrLevel}, episode {Constant.CurrEP}: neighbour {n.transform.position}, player {s.player.transform.position}, timer {c.levelTimer}, ghost {c.isGhost}, speed {s.agent.speed}, {n.GetComponent<Animator>().runtimeAnimatorController.name}, far clip {s.camera.farClipPlane}");
// This brings game time to 2.1 s; for episode 1, level 1 the test expects the alert flag still
// false at 2.0 s and true by 2.1 s.
Engine.Run(1.1f);
WriteLine($"2.1 s: alert {AlertComponent.deactive}, neighbour {n.transform.position}");

var pin = s.pin;
// With tutorial 0, entering shows the collect canvas and button; with any other value it shows the
// interaction button; leaving hides them.
pin.OnTriggerEnter(s.playerCam);
Write($"Pin entered: collect {pin.collectBtn.activeSelf}, interaction {pin.interactionBtn.activeSelf}; ");
pin.OnTriggerExit(s.playerCam);
WriteLine($"left: shown {pin.collectCanvas.activeSelf || pin.interactionBtn.activeSelf}");
// Use enters, clicks whichever button is showing and leaves, so the click falls between trigger
// enter and exit.
s.Use(pin);
WriteLine($"Clicked: pinPlacement {PreferenceManager.pinPlacement}, inventory {string.Join(",", s.manager.inventory)}, collectableValue {Interactable.collectableValue}");
// The test sees the pin still active 1.45 s after the click, and hidden with the win panel shown
// 1.55 s after it, so 1.6 s covers both.
Engine.Run(1.6f);
WriteLine($"1.6 s: collectableValue {Interactable.collectableValue}, pin hidden {!pin.gameObject.activeSelf} at {pin.transform.position}, win {win.activeSelf}");

win.SetActive(false);
// The test expects the first use to play the swap sound and set the counter to 1, and the second
// to play the miss sound and reset it to 0.
for (int use = 1; use < 3; use++)
{
    s.Use(s.pictures);
    WriteLine($"Pictures use {use}: sounds {s.pictures.swapPicSound.isPlaying} {s.pictures.missTReact.isPlaying}, counter {s.hud.getLevel9Counter()}, win {win.activeSelf}");
}
Engine.Run(2);
WriteLine($"2 s: win {win.activeSelf}");

var t = s.testHud;
t.ShowInteractionBtn();
Write($"TestHud button {t.interactionBtn.activeSelf}, ");
t.HideInteractionBtn();
// The test expects fillAmount, which starts at 1, to drain below 0.001 within 2.1 s.
t.ImageFilling();
Engine.Run(2);
WriteLine($"then {t.interactionBtn.activeSelf}; fill after 2 s {t.filledImage.fillAmount:F2}");

// A missing argument takes the fallback; a non-numeric one makes int.Parse throw.
int Arg(int i, int fallback) => args.Length > i ? int.Parse(args[i]) : fallback;

/// <summary>
/// Field initializers run in declaration order before the constructor, and each new GameObject
/// joins Engine.scene, so this order is also the order the engine updates objects in each frame.
/// </summary>
public class Scene
{
    public Camera camera = Add<Camera>("MainCamera");
    public HUD hud = Add<HUD>(Constant.TAG.HUD);
    public GameManagerScript manager = Add<GameManagerScript>(Constant.TAG.MANAGER);
    public Collider playerCam = Add<Collider>(Constant.TAG.PLAYER_CAM);
    /// <summary>
    /// WayPointMovement's ghost mode finds the player by the name "Player".
    /// </summary>
    public GameObject player = new("Player"), neighbor = new("Neighbor");
    public NavMeshAgent agent;
    public LevelSpawner spawner = Add<LevelSpawner>();
    public Interactable pin = Pickup<Interactable>("Pin");
    public SwapPictures pictures = Pickup<SwapPictures>();
    public TestHud testHud = Add<TestHud>();

    public Scene(int episode, int level, int tutorial)
    {
        Constant.CurrEP = episode;
        PlayerPrefs.SetInt("CurrentLevel", level);
        PlayerPrefs.SetInt("KeyTutorial", tutorial);
        hud.levelWinPanel = Hidden();
        playerCam.transform.position = new(0, 1, 4);
        // The agent is added first, so on the neighbour its Update runs before WayPointMovement's
        // in each frame.
        agent = neighbor.AddComponent<NavMeshAgent>();
        neighbor.AddComponent<NeighbourController>();
        neighbor.AddComponent<WayPointMovement>();
        neighbor.AddComponent<EnemyAnimationController>();
        neighbor.AddComponent<Animator>();
        (spawner.Neighbor, spawner.Player) = (neighbor, player);
        (spawner.levelEp1, spawner.levelEp2, spawner.levelEp3) = (Levels(1), Levels(2), Levels(3));
        (pin.ObjectID, pin.showLevelComplete) = (7, true);
        (pin.targetBtn, pin.imageObj) = (Hidden(), Add<Image>().gameObject);
        (pictures.pictureThree, pictures.pictureFour) = (new("Picture3"), new("Picture4"));
        (pictures.swapPicSound, pictures.missTReact) = (Add<AudioSource>(), Add<AudioSource>());
        pictures.interactionBtn.transform.parent = pictures.collectBtn.transform.parent = new GameObject("Panel").transform;
        (testHud.interactionBtn, testHud.filledImage) = (Hidden(), Add<Image>());
    }

    public void Use(Interactable pickup)
    {
        pickup.OnTriggerEnter(playerCam);
        (pickup.collectBtn.activeSelf ? pickup.collectBtn : pickup.interactionBtn).GetComponent<Button>().onClick.Invoke();
        pickup.OnTriggerExit(playerCam);
    }

    static T Add<T>(string tag = "Untagged") where T : Component, new() => new GameObject(typeof(T).Name) { tag = tag }.AddComponent<T>();

    /// <summary>
    /// A Button gives Use an onClick to invoke, on an object that starts inactive.
    /// </summary>
    static GameObject Hidden()
    {
        var hidden = Add<Button>().gameObject;
        hidden.SetActive(false);
        return hidden;
    }

    static T Pickup<T>(string tag = "Untagged") where T : Interactable, new()
    {
        var pickup = Add<T>(tag);
        pickup.mObject = pickup.gameObject;
        pickup.interactionBtn = Hidden();
        pickup.collectCanvas = Hidden();
        pickup.collectBtn = Hidden();
        return pickup;
    }

    static Transform Point(float x, float z) => new GameObject("Point") { transform = { position = new(x, 0, z) } }.transform;

    /// <summary>
    /// Example: Levels(2)[2] (episode 2, level 3) starts the neighbour at (2, 0, 3) and the player
    /// at (-2, 0, -3), patrols (4, 0, 3) then (4, 0, 5) without looping, and has timer 230, enemy
    /// speed 4, ghost mode and hide tutorial.
    /// </summary>
    static LevelData[] Levels(int e) => new[] { 1, 2, 3 }.Select(l =>
    {
        var level = Add<LevelData>();
        (level.NeighbourStartPosition, level.PlayerStartPosition) = (Point(e, l), Point(-e, -l));
        level.levelWayPoints = new[] { Point(e + 2, l), Point(e + 2, l + 2) };
        (level.NeighborWaitBefore1stMove, level.timer, level.EnemySpeed, level.DistanceFromPlayerForRandomMovement) = (1, 100 * e + 10 * l, e + 2, 2);
        (level.LoopMovement, level.isGhostMode, level.isHideTutorial) = (e != 2, l > 1, l == 3);
        level.AnimController = new() { name = $"Controller{e}.{l}" };
        level.activityObject = e == 1 && l == 3 ? new("Activity") : null;
        return level;
    }).ToArray();
}
