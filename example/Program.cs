// The engine's part: builds the scene, then runs a frame of 0.1 s a line.
using System;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Game owns one scene in the stub engine. The constructor builds the scene, and each call to Step
/// then runs one frame from one input line.
/// </summary>
public class Game
{
    public playerMovement player;
    thermo thermo;
    menu menu;
    mouseLook look;
    breathing breathing;
    TMP_Text hud;

    /// <summary>
    /// Main reads one frame per console line. It stops when input runs out or when Step returns a
    /// reason to end, then prints that reason or "End of input.".
    /// </summary>
    static void Main()
    {
        var game = new Game();
        string line, end = null;
        while (end == null && (line = Console.ReadLine()) != null)
            end = game.Step(line);
        Console.WriteLine(end ?? "End of input.");
    }

    public Game()
    {
        // Engine.Reset is needed because the engine keeps its objects, started scripts, previous
        // keys, quit flag and loaded scene in statics that would otherwise carry over from an
        // earlier Game.
        Engine.Reset();
        // The ground is a 100-unit cube centred at y -50, so it spans y -100 to 0 and its top is
        // the floor at y 0.
        Make("ground", null, -50, 0, 100).layer = 8;
        for (int i = 1; i <= 5; i++)
            Make("note " + i, null, 1.6f, 0.5f + i, 0.2f).layer = 9;

        // The body starts at y 2 and inactive. Engine.Frame checks the parent chain, so neither
        // its scripts nor those of its camera and thermometer children run until it is set active.
        var body = Make("player", null, 2);
        body.SetActive(false);
        player = body.AddComponent<playerMovement>();
        player.controller = body.AddComponent<CharacterController>();
        player.footStep = Sound(body, "footstep");
        player.speed = 5;
        // The ground check is 1 below the body's centre, at the feet.
        player.groundCheck = Make("ground check", body.transform, -1).transform;
        player.radius = 0.4f;
        // 1 << 8 is 256. Physics.Touched takes an object when (mask >> layer) & 1 is 1, so only
        // layer 8, the ground, matches.
        player.WhatIsGround = 1 << 8;
        breathing = body.AddComponent<breathing>();
        breathing.breathSource = Sound(body, "inhale");
        breathing.inhale = breathing.breathSource.clip;
        breathing.exhale = new AudioClip { name = "exhale", length = 0.5f };

        // The camera is a child of the body, so rotating the body also turns what the camera
        // faces.
        var camera = Make("camera", body.transform, 0.6f);
        look = camera.AddComponent<mouseLook>();
        look.playerBody = body.transform;
        look.mouseSens = 100;
        look.maxRange = 2;
        // 1 << 9 is 512, which matches only the layer-9 notes.
        look.WhatIsCollectable = 1 << 9;
        Sound(camera, "paper");

        var meter = player.thermoObj = Make("thermometer", body.transform);
        thermo = meter.AddComponent<thermo>();
        thermo.piip = Sound(meter, "beep");
        thermo.targetTime = 5;
        thermo.juu = meter.AddComponent<piipiip>();
        player.animThermo = meter.AddComponent<Animator>();
        player.map = Make("map", body.transform);
        player.map.SetActive(false);

        var score = Make("HUD").AddComponent<counter>();
        score.score = hud = score.gameObject.AddComponent<TMP_Text>();
        score.mouselookScript = look;
        menu = Make("menu").AddComponent<menu>();
        menu.player = body;
        menu.MenuCamera = Make("menu camera");
        menu.menuText = Make("menu text");
    }

    /// <summary>
    /// Make places the object at (0, y, z) relative to its parent. A positive boxSize also makes it
    /// a cube of that edge with a BoxCollider, whose bounds come from that scale.
    /// </summary>
    static GameObject Make(string name, Transform parent = null, float y = 0, float z = 0, float boxSize = 0)
    {
        var made = new GameObject(name);
        made.transform.parent = parent;
        made.transform.localPosition = new Vector3(0, y, z);
        if (boxSize > 0)
        {
            made.transform.localScale = new Vector3(boxSize, boxSize, boxSize);
            made.AddComponent<BoxCollider>();
        }
        return made;
    }

    /// <summary>
    /// Each clip lasts 0.5 s, so the stub's isPlaying reports true for 0.5 s after Play.
    /// </summary>
    static AudioSource Sound(GameObject owner, string clip)
    {
        var source = owner.AddComponent<AudioSource>();
        source.clip = new AudioClip { name = clip, length = 0.5f };
        return source;
    }

    // Hands back why the run ends, or null.
    public string Step(string line)
    {
        // Held keys and axes are cleared each frame, so a line lists the frame's whole input. A
        // key missing from the next line counts as released, which makes GetKeyUp fire.
        Input.held.Clear();
        Input.axes.Clear();
        foreach (var part in line.Split(','))
        {
            // "Name=value" sets an axis, a KeyCode name holds that key, and any other text calls a
            // public parameterless menu method of that name. An empty line splits into one empty
            // part, which matches none of these and is skipped.
            var axis = part.Split('=');
            if (axis.Length == 2)
                Input.axes[axis[0]] = float.Parse(axis[1]);
            else if (Enum.TryParse(part, out KeyCode key))
                Input.held.Add(key);
            else
                typeof(menu).GetMethod(part)?.Invoke(menu, null);
        }
        Engine.Frame(0.1f);
        Console.WriteLine($"{Time.time:0.0}s: player {menu.player.activeSelf}, menu {menu.menuText.activeSelf}, cursor {Cursor.lockState}, at {player.transform.position}, facing {look.transform.forward}, {hud.text}, breath {breathing.breath:0.0}, thermometer ready {thermo.CanUse}, raised {player.animThermo.GetBool("thermo")}, map {player.map.activeSelf}");
        // A quit request is reported ahead of a loaded scene.
        return Application.quitRequested ? "Quit." : SceneManager.loadedScene is string scene ? $"Loaded scene {scene}." : null;
    }
}
