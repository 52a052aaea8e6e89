// The example plays the engine's part: it builds the scenes that the scripts expect, as the game's scenes wire them, and runs their frames.
//   store: reads a command a line (a Store handler's name, Escape, wait S, cash N), runs a frame after each and prints what the store shows.
//   road S: runs the road for S seconds and prints the player, the camera and the traffic each second.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// Needs a first argument; anything but store runs the road and needs the seconds as a second
// argument too.
if (args[0] == "store")
{
    var store = Scenes.Store();
    // Runs Store's Start before the first command is read.
    Engine.Frame();
    for (string line; (line = Console.ReadLine()) != null;)
    {
        var words = line.Split(' ');
        if (words[0] == "Escape")
        {
            // The key takes effect in the frame run after the command.
            Engine.Press(KeyCode.Escape);
        }
        else if (words[0] == "wait")
        {
            // wait 1 runs 64 frames of 1/64 s, plus the frame after the command.
            Engine.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
        }
        else if (words[0] == "cash")
        {
            PlayerPrefs.SetInt("EarnedCash", int.Parse(words[1]));
        }
        else
        {
            // Any other word is a handler, matched by exact name; a name that no Store method has
            // does nothing.
            store.gameObject.SendMessage(words[0]);
        }
        Engine.Frame();
        // A handler that loads another level destroys the store, which then tests false, so only
        // the level is printed.
        Console.WriteLine(store
            ? $"item {Store.currentItem}: vehicle {Shown(store.Characters)}, stats {Shown(store.BusStats)}, buy {store.buyButton.activeSelf}, " +
              $"next {store.nextButton.interactable}, cash {store.totalCashText.text}, less cash {store.lessCashPanel.activeSelf}, " +
              $"alpha {store.storeUIPanel.GetComponent<CanvasGroup>().alpha}, level {Application.loadedLevelName}"
            : $"level {Application.loadedLevelName}");
    }
}
else
{
    var road = Scenes.Road();
    for (int second = 1; second <= int.Parse(args[1]); second++)
    {
        Engine.Run(1);
        var player = road.player.transform;
        var camera = road.camera.transform;
        Console.WriteLine($"{second}s: player {player.position}, camera {camera.position} heading {camera.eulerAngles.y:0}");
        // Only spawned cars are listed; the prefabs are out of the scene.
        foreach (var car in GameObject.FindObjectsOfType<destoryItem>())
        {
            Console.WriteLine($"  {car.gameObject.name} {car.transform.position}");
        }
    }
}

// Indices of the active objects, as 0 at the first vehicle.
static string Shown(GameObject[] objects) => string.Join(" ", Enumerable.Range(0, objects.Length).Where(i => objects[i].activeSelf));

public static class Scenes
{
    // The store: three vehicles, with vehicle 0 and its stats shown and the rest hidden.
    public static Store Store()
    {
        // Load first: loading destroys every object made before it.
        Application.LoadLevel("store");
        // Store's Awake, if it has one, runs here, before the fields below are set; Start comes at
        // the first frame.
        var store = Make("Store", true).AddComponent<Store>();
        store.storeUIPanel = Make("StoreUIPanel", true);
        store.storeUIPanel.AddComponent<CanvasGroup>();
        store.leftbtn = Make("LeftButton", false);
        store.rightbtn = Make("RightButton", true);
        store.NavigationButtons = Make("NavigationButtons", true);
        store.totalCashText = Make("TotalCash", true).AddComponent<Text>();
        store.lessCashPanel = Make("LessCashPanel", false);
        store.heliPriceBG = Many("Price", 3);
        store.buyButton = Make("BuyButton", false);
        store.nextButton = Make("NextButton", true).AddComponent<Button>();
        store.Characters = Many("Vehicle", 3);
        store.BusStats = Many("Stats", 3);
        return store;
    }

    // The road: the player's car driving forward along z, five lanes side by side, six traffic prefabs,
    // the traffic generator and the camera following the player.
    public static (GameObject player, generatetraffic traffic, camraFollow camera) Road()
    {
        Application.LoadLevel("road");
        var player = Make("Player", true);
        player.tag = "Player";
        player.AddComponent<Drive>();
        var traffic = Make("Traffic", true).AddComponent<generatetraffic>();
        var lanes = Enumerable.Range(0, 5).Select(i => Make("Lane" + (i + 1), true)).ToArray();
        for (int i = 0; i < lanes.Length; i++)
        {
            // Puts the lanes at x -8, -4, 0, 4 and 8.
            lanes[i].transform.position = new Vector3(4 * i - 8, 0, 0);
        }
        (traffic.lane1, traffic.lane2, traffic.lane3, traffic.lane4, traffic.lane5) = (lanes[0], lanes[1], lanes[2], lanes[3], lanes[4]);
        // Out of the scene, the prefabs run nothing; each spawned copy gets its own destoryItem.
        traffic.traffic = new[] { "taxi", "race car", "police", "van", "sports colour", "sports dark" }
            .Select(name => Engine.Asset(new GameObject(name))).ToArray();
        foreach (var car in traffic.traffic)
        {
            car.AddComponent<destoryItem>();
        }
        traffic.distance = 60;
        traffic.Start_time = 2;
        traffic.Repeat_time = 1;
        var camera = Make("Camera", true).AddComponent<camraFollow>();
        camera.target = player.transform;
        return (player, traffic, camera);
    }

    static GameObject Make(string name, bool active)
    {
        var gameObject = new GameObject(name);
        gameObject.SetActive(active);
        return gameObject;
    }

    static GameObject[] Many(string name, int count) => Enumerable.Range(0, count).Select(i => Make(name + i, i == 0)).ToArray();
}

// The player's part: the car drives forward at a steady speed.
public class Drive : MonoBehaviour
{
    public float speed = 20;

    void Update()
    {
        transform.position += transform.rotation * Vector3.forward * speed * Time.deltaTime;
    }
}
