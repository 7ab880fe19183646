// Does the Unity editor's part: builds the scenes in code, plays a frame a line of input, prints what it left.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

// Each console line is played as exactly one frame, and the text that frame leaves is printed
// before the next line is read.
Host.Load("Scenes/MainMenu");
while (!Application.quitRequested && Console.ReadLine() is string line)
    Console.WriteLine(Host.Frame(line));

/// <summary>
/// All state lives in static fields and in GameObject.scene, so only one scene exists at a time,
/// and every Load replaces it completely.
/// </summary>
public static class Host
{
    /// <summary>
    /// Holds the name of the loaded scene, which Show prints at the start of every frame's text.
    /// </summary>
    static string scene;

    public static void Load(string name)
    {
        scene = name;
        // This must be cleared before Start is sent, or Frame's check would load the same scene
        // again on every frame. A LoadScene call made from a Start method therefore waits until
        // the end of the next Frame.
        SceneManager.sceneToLoad = null;
        // Clearing the shared list drops every object of the previous scene, including the ones
        // components still refer to.
        GameObject.scene.Clear();
        // Only this name builds the menu. Every other name, including Scenes/Ending and unknown
        // names, gets a ToMenu object instead.
        if (name == "Scenes/MainMenu")
        {
            var menu = new GameObject("MainMenu").AddComponent<MainMenu>();
            menu.Menu = new GameObject("Menu");
            menu.Choice = new GameObject("Choice");
            menu.Controls = new GameObject("Controls");
            // Inactive objects are skipped by Find and Send, so at first the menu's text shows
            // only Menu.
            menu.Choice.SetActive(false);
            menu.Controls.SetActive(false);
        }
        else
            new GameObject("ToMenu").AddComponent<ToMenu>();
        if (name is "Scenes/Level" or "Scenes/Horror")
            Level();
        Send("Start");
    }

    static void Level()
    {
        var player = Body("Player", "Player");
        var movement = player.AddComponent<Movement>();
        movement.speed = 300;
        movement.jump = 500;
        movement.player = player.AddComponent<Rigidbody2D>();
        movement.animator = player.AddComponent<Animator>();
        movement.Music1 = new AudioClip { name = "Music1" };
        movement.Music2 = new AudioClip { name = "Music2" };
        movement.Music3 = new AudioClip { name = "Music3" };
        movement.Speaker = new GameObject("Speaker");
        movement.Speaker.AddComponent<AudioSource>();
        var cameras = Body("Cameras", null).AddComponent<CameraScript>();
        cameras.Camera1 = new GameObject("Camera1");
        cameras.Camera2 = new GameObject("Camera2");
        cameras.Player = player;
        // Each present is tagged and then taken out of the scene list, so Find, tag searches and
        // Send pass it by. It is then stored by reflection in the CameraScript field with its
        // exact name, Present1 to Present5.
        for (var i = 1; i <= 5; i++)
        {
            var present = Body("Present" + i, "Present");
            present.AddComponent<Got>();
            GameObject.scene.Remove(present);
            typeof(CameraScript).GetField(present.name).SetValue(cameras, present);
        }
        // x = i*2-11, so i=0 gives -11 and i=11 gives 11: twelve points 2 apart at height 2.
        for (var i = 0; i < 12; i++)
            new GameObject($"SpawnPoint({i})").transform.position = new(i * 2 - 11, 2, 0);
        Body("Ground", "Ground");
        var enemy = Body("Enemy", "Enemy");
        enemy.transform.position = new(10, 0, 0);
        var patrol = enemy.AddComponent<AIPatrol>();
        patrol.speed = 0.05f;
        patrol.player = player;
    }

    /// <summary>
    /// Every body gets a Collider2D because Frame's touch and leave lines pass
    /// GetComponent&lt;Collider2D&gt;() as the message argument.
    /// </summary>
    static GameObject Body(string name, string tag) => new GameObject(name) { tag = tag }.AddComponent<Collider2D>().gameObject;

    /// <summary>
    /// ToList takes a snapshot first, so objects added or removed by a handler don't break the
    /// loop. Objects created during the send miss this message.
    /// </summary>
    static void Send(string message) => GameObject.scene.Where(o => o.activeSelf).ToList().ForEach(o => o.SendMessage(message));

    /// <summary>
    /// Tries the name first, then the tag. For example, "Present" matches no name, so the first
    /// active object tagged Present is used.
    /// </summary>
    static GameObject Find(string name) => GameObject.Find(name) ?? GameObject.FindGameObjectsWithTag(name).FirstOrDefault();

    public static string Frame(string line)
    {
        var words = line.Split(' ');
        // Every word counts as a button pressed in this frame. If a line has both "right" and
        // "left", the axis is 1.
        Input.buttonsDown = words;
        Input.axes["Horizontal"] = words.Contains("right") ? 1 : words.Contains("left") ? -1 : 0;
        Send("FixedUpdate");
        Send("Update");
        // Trigger messages come after both update messages and only for three-word lines. Each
        // object receives the other one's collider.
        if (words is ["touch" or "leave", var first, var second] && Find(first) is GameObject a && Find(second) is GameObject b)
        {
            var trigger = words[0] == "touch" ? "OnTriggerEnter2D" : "OnTriggerExit2D";
            a.SendMessage(trigger, b.GetComponent<Collider2D>());
            b.SendMessage(trigger, a.GetComponent<Collider2D>());
        }
        // The whole line is used as a method name on MainMenu's components, so "ToChoice" calls a
        // method of that name; a line matching no method does nothing.
        GameObject.Find("MainMenu")?.SendMessage(line);
        // A requested scene change takes effect after all of the frame's messages, so the returned
        // text already describes the new scene.
        if (SceneManager.sceneToLoad != null)
            Load(SceneManager.sceneToLoad);
        return Show();
    }

    static string Shown(params string[] names) => string.Join(" ", names.Where(name => GameObject.Find(name) != null));

    static string Show()
    {
        var player = GameObject.Find("Player");
        // With no active Player, the menu lists its active panels and any other scene prints just
        // its name, for example "Scenes/Ending".
        if (player == null)
            return scene == "Scenes/MainMenu" ? $"{scene}: shown {Shown("Menu", "Choice", "Controls")}, screen {Screen.width}x{Screen.height}" : scene;
        var animator = player.GetComponent<Animator>();
        var music = GameObject.Find("Speaker").GetComponent<AudioSource>();
        var enemy = GameObject.Find("Enemy").transform;
        // Lists the active presents in scene order, each as ", name (x, y, z)".
        var presents = GameObject.FindGameObjectsWithTag("Present").Select(present => $", {present.name} {present.transform.position}");
        return $"{scene}: velocity {player.GetComponent<Rigidbody2D>().velocity}, facing {player.transform.localScale.x}, speed {animator.GetFloat("speed")}, jump {animator.GetBool("jump")}, {(music.isPlaying ? music.clip.name : "silence")}, {Shown("Camera1", "Camera2")}, enemy {enemy.position} {enemy.rotation.eulerAngles.z:F0}°{string.Concat(presents)}";
    }
}
