using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// Does the engine's part for the game's scripts: builds the objects that the scene and the player prefab would
/// hold, with the fields that the editor would set, then plays typed input frame by frame and prints what happens.
/// Art and sound are blank placeholders.
/// </summary>
public static class Scene {
    static readonly Dictionary<string, KeyCode> keys = new Dictionary<string, KeyCode> {
        { "left", KeyCode.LeftArrow }, { "right", KeyCode.RightArrow }, { "up", KeyCode.UpArrow },
        { "down", KeyCode.DownArrow }, { "space", KeyCode.Space }, { "e", KeyCode.E }, { "esc", KeyCode.Escape } };

    static void Main() {
        Build();
        string line;
        while (!Application.quitRequested && (line = Console.ReadLine()) != null) {
            Play(line);
            Console.WriteLine(State());
        }
    }

    /// <summary>
    /// A new scene: the intro, the cameras, the music, the world with its level, and the player prefab.
    /// </summary>
    public static void Build() {
        Engine.Reset();
        GameObject controller = Make("GameController", null, new Vector3(), "GameController");
        TimeManager timeManager = controller.AddComponent<TimeManager>();
        GameObject intro = Make("PreTime", null, new Vector3());
        intro.AddComponent<PreTime>().timeManager = controller;
        Make("Point", intro, new Vector3(-105, 2, 0));
        Make("TopCamera", null, new Vector3(-8, 12, 0), "top").AddComponent<Camera>().orthographic = true;
        Camera side = Make("SideCamera", null, new Vector3(-8, 2, -10), "side").AddComponent<Camera>();
        side.orthographic = true;
        side.enabled = false;
        GameObject sound = Make("SoundManager", null, new Vector3(), "SoundManager");
        TemaFade fade = sound.AddComponent<TemaFade>();
        fade.temaShort = new AudioClip { name = "temaShort" };
        fade.temaLong = new AudioClip { name = "temaLong" };
        AudioSource music = sound.AddComponent<AudioSource>();
        music.clip = fade.temaShort;
        music.Play();

        // The level: the player walks along z = 0 from x = -8; hazards stand beside that line in top view and
        // across it in side view, where the level's boxes are 100 deep.
        GameObject world = Make("World", null, new Vector3());
        GameObject level = Make("Level", world, new Vector3(), "level");
        level.AddComponent<Scaler>();
        Box("Ground", level, new Vector3(60, 0.5f, 0), new Vector3(170, 1, 20), false);
        Box("Checkpoint", level, new Vector3(-8, 2, 0), new Vector3(2, 2, 2), true).AddComponent<ReSpawner>();
        GameObject me = Box("Me", level, new Vector3(0, 2, 0), new Vector3(1, 1, 1), true);
        me.AddComponent<SwitchToD>();
        Box("Wall", me, new Vector3(-12, 2, 0), new Vector3(1, 4, 20), false).SetActive(false);
        Box("DeadlyPlatform", level, new Vector3(25, 2, 4), new Vector3(1, 1, 1), false).AddComponent<Platform>().deadly = true;
        Box("SafePlatform", level, new Vector3(30, 2, 4), new Vector3(1, 1, 1), false).AddComponent<Platform>();
        MovingPlatform moving = Box("MovingPlatform", level, new Vector3(40, 2, 4), new Vector3(1, 1, 1), false).AddComponent<MovingPlatform>();
        moving.endP = new Vector3(40, 2, 8);
        moving.deadly = true;
        moving.time = 2;
        Box("Checkpoint", level, new Vector3(55, 2, 0), new Vector3(2, 2, 2), true).AddComponent<ReSpawner>();
        // Far enough aside that the player's overlap rays, cast from 10 in front of him, start outside its side-view box.
        Box("Obstacle", level, new Vector3(58, 2, 45), new Vector3(1, 1, 1), false).layer = LayerMask.NameToLayer("Death");
        Box("SwitchToSide", level, new Vector3(65, 2, 0), new Vector3(2, 2, 2), true).AddComponent<SwitchToSide>();
        Box("ForceSide", level, new Vector3(80, 2, 0), new Vector3(2, 2, 2), true).AddComponent<ForceSide>();
        Box("Checkpoint", level, new Vector3(110, 2, 0), new Vector3(2, 2, 2), true).AddComponent<ReSpawner>();
        Box("DeathTrigger", level, new Vector3(120, 2, 0), new Vector3(2, 2, 2), true).AddComponent<DeathTrigger>();
        Box("Magic", level, new Vector3(130, 2, 0), new Vector3(2, 2, 10), true).AddComponent<Magic>();

        GameObject player = Make("me", null, new Vector3(), "Player");
        MeController controls = player.AddComponent<MeController>();
        controls.jump = player.AddComponent<AudioSource>();
        controls.change = player.AddComponent<AudioSource>();
        player.AddComponent<CameraFollow>();
        player.AddComponent<Rigidbody>();
        player.AddComponent<CapsuleCollider>();
        player.AddComponent<Renderer>();
        GameObject particles = Make("Particles", player, new Vector3());
        particles.AddComponent<ParticleSystem>();
        particles.AddComponent<ParticleDestroy>().death = particles.AddComponent<AudioSource>();
        Engine.Prefab(player);

        timeManager.preTime = intro;
        timeManager.world = world;
        timeManager.me = player;
    }

    /// <summary>
    /// Plays one line of input: an optional frame count (1 if none), then the keys held for those frames; a key
    /// counts as pressed on the first of them only.
    /// </summary>
    public static void Play(string line) {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        bool counted = int.TryParse(words.FirstOrDefault(), out int frames);
        if (!counted)
            frames = 1;
        foreach (string word in words.Skip(counted ? 1 : 0).Where(w => !keys.ContainsKey(w)))
            Console.WriteLine("unknown key: " + word);
        KeyCode[] held = words.Where(keys.ContainsKey).Select(w => keys[w]).ToArray();
        for (int i = 0; i < frames && !Application.quitRequested; i++)
            Engine.Frame(held, i == 0 ? held : new KeyCode[0]);
    }

    /// <summary>
    /// One line of state: the time, the player (or that there is none), the music and the side camera.
    /// </summary>
    public static string State() {
        GameObject player = GameObject.FindGameObjectWithTag("Player");
        GameObject side = GameObject.FindGameObjectWithTag("side");
        AudioSource music = GameObject.FindGameObjectWithTag("SoundManager").GetComponent<AudioSource>();
        string who = "no player";
        if (player != null) {
            MeController controls = player.GetComponent<MeController>();
            Rigidbody body = player.GetComponent<Rigidbody>();
            who = string.Format("player {0} velocity {1} {2} {3} canSide {4} spawn {5}", player.transform.position,
                body == null ? "none" : body.velocity.ToString(), side.camera.enabled ? "SIDE" : "TOP",
                player.renderer.material.color, controls.canSide, controls.spawnPoint);
        }
        return string.Format(CultureInfo.InvariantCulture, "t {0:F2} | {1} | music {2} {3:F2} | side camera {4} {5}",
            Time.time, who, music.clip.name, music.volume, side.transform.position,
            side.camera.orthographic ? "orthographic" : "perspective");
    }

    static GameObject Make(string name, GameObject parent, Vector3 position, string tag = "Untagged") {
        GameObject go = new GameObject(name) { tag = tag };
        go.transform.parent = parent == null ? null : parent.transform;
        go.transform.position = position;
        return go;
    }

    // A box of the level, with placeholder art.
    static GameObject Box(string name, GameObject parent, Vector3 position, Vector3 scale, bool trigger) {
        GameObject go = Make(name, parent, position);
        go.transform.localScale = scale;
        go.AddComponent<BoxCollider>().isTrigger = trigger;
        go.AddComponent<Renderer>();
        return go;
    }
}
