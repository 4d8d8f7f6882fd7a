/*
 * Tests one job of the game each by playing frames against a scene that is rebuilt for every test,
 * then checking positions, velocities, colours, cameras and sound. Each test builds on StartGame,
 * which finishes the intro, and RunTo, which holds right until a target x. Player, Controls, Level
 * and SideCamera look their objects up afresh on every access, so they follow respawns and turn
 * null after a death. Near compares vectors and colours to one decimal place, so the colour
 * constants only need to match roughly.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in keeps one scene for the whole process.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One test a job of the game, each playing the example's own scene with input frames, then the rules that the
/// jobs rest on.
/// </summary>
public class JobTests {
    /// <summary>
    /// Player colour in side view, checked with Near after a switch with "e".
    /// </summary>
    static readonly Color red = new Color(0.725f, 0.059f, 0.059f);
    /// <summary>
    /// Player colour in top view: at the start, and whenever the switch is locked or switched back.
    /// </summary>
    static readonly Color yellow = new Color(0.882f, 0.706f, 0.118f);

    /// <summary>
    /// xUnit makes a new instance for every test, so every test starts on a freshly built scene.
    /// </summary>
    public JobTests() {
        Scene.Build();
    }

    static GameObject Player { get { return GameObject.FindGameObjectWithTag("Player"); } }
    /// <summary>
    /// Dereferences Player, so use it only while the player exists.
    /// </summary>
    static MeController Controls { get { return Player.GetComponent<MeController>(); } }
    static Transform Level { get { return GameObject.FindGameObjectWithTag("level").transform; } }
    static Camera SideCamera { get { return GameObject.FindGameObjectWithTag("side").camera; } }

    /// <summary>
    /// Hands each line to Scene.Play in the given order.
    /// </summary>
    static void Play(params string[] lines) {
        foreach (string line in lines)
            Scene.Play(line);
    }
    // Walks the intro to its end; the player starts in the next frame.
    static void StartGame() {
        Play("601 right", "1");
    }
    // Holds right until the player reaches x, dies or is frozen.
    static void RunTo(float x) {
        // Player is checked for null before Controls, because Controls dereferences Player.
        while (Player != null && Controls.isAlive && Player.transform.position.x < x)
            Play("right");
    }
    static void Near(Vector3 expected, Vector3 actual) {
        // The precision-1 overload rounds both values to one decimal: 0.725 and 0.73 both become
        // 0.7 and match.
        Assert.Equal(expected.x, actual.x, 1);
        Assert.Equal(expected.y, actual.y, 1);
        Assert.Equal(expected.z, actual.z, 1);
    }
    /// <summary>
    /// Compares only r, g and b; alpha is ignored.
    /// </summary>
    static void Near(Color expected, Color actual) {
        Near(new Vector3(expected.r, expected.g, expected.b), new Vector3(actual.r, actual.g, actual.b));
    }

    [Fact]
    public void IntroWalkStartsTheGameOnce() {
        Transform point = GameObject.FindGameObjectWithTag("GameController").GetComponent<TimeManager>().preTime.transform.Find("Point");
        Play("60 right");
        // Sixty frames of right bring the intro's Point to -104; two decimals is a tight check.
        Assert.Equal(-104, point.position.x, 2);
        Play("60 left");
        Assert.Equal(-105, point.position.x, 1);
        // The intro has not reached its end, so no player exists yet.
        Assert.Null(Player);
        Play("601 right", "60");
        Assert.False(point.gameObject.activeInHierarchy);
        Assert.True(Level.gameObject.activeInHierarchy);
        // Single fails on zero or on two players, so this proves the game started exactly once.
        Assert.Equal(new Vector3(-8, 2, 0), Engine.objects.Single(o => o.tag == "Player").transform.position);
    }

    [Fact]
    public void WalkingMovesAlongXInBothViewsAndAlongZInTopViewOnly() {
        StartGame();
        Play("100 right");
        Assert.Equal(6, Controls.rigidbody.velocity.x);
        Play("100 up", "200 left");
        // Pressing up in top view sets z to +6, while left gives -6 on x.
        Assert.Equal(6, Controls.rigidbody.velocity.z);
        Assert.Equal(-6, Controls.rigidbody.velocity.x);
        Play("200 down");
        Assert.Equal(-6, Controls.rigidbody.velocity.z);
        RunTo(1);
        // In side view, up leaves z at the -6 set by the earlier down.
        Play("e", "30 up");
        Assert.Equal(-6, Controls.rigidbody.velocity.z);
    }

    [Fact]
    public void TouchingTheMeUnlocksTheSwitchAndChangesTheMusic() {
        StartGame();
        Transform me = Level.Find("Me");
        Play("60");
        // After sixty frames the Me is on its way up, between 2.1 and 2.9.
        Assert.InRange(me.position.y, 2.1f, 2.9f);
        Play("59");
        Assert.Equal(3, me.position.y, 1);
        RunTo(1);
        Assert.True(Controls.canSide);
        Assert.Null(Level.Find("Me"));
        Assert.True(Engine.objects.Single(o => o.name == "Wall").activeInHierarchy);
        AudioSource music = GameObject.FindGameObjectWithTag("SoundManager").GetComponent<AudioSource>();
        Play("70");
        // The music fades out first, then restarts on the looping clip, then fades back in to full
        // volume.
        Assert.Equal(0, music.volume);
        Play("60");
        Assert.Equal("temaLong", music.clip.name);
        Assert.True(music.loop && music.isPlaying);
        Play("60");
        Assert.Equal(1, music.volume);
    }

    [Fact]
    public void SwitchingViewsSwapsCamerasResizesBoxesRecoloursAndKillsOnOverlap() {
        StartGame();
        RunTo(1);
        BoxCollider ground = Level.Find("Ground").GetComponent<BoxCollider>();
        Play("e");
        Assert.True(SideCamera.enabled);
        Assert.False(Controls.camTop.enabled);
        // In side view the ground box is 100 deep along z.
        Assert.Equal(new Vector3(1, 1, 100), ground.size);
        Assert.Equal(0, ground.center.y);
        Assert.Equal(new Vector3(1, 1, 1), Level.Find("Checkpoint").GetComponent<BoxCollider>().size);
        Near(red, Player.renderer.material.color);
        // A Death box ten behind him along z is no overlap in top view.
        GameObject behind = new GameObject("Behind") { layer = LayerMask.NameToLayer("Death") };
        behind.AddComponent<BoxCollider>();
        behind.transform.position = Player.transform.position + new Vector3(0.5f, 3, -10);
        Play("e");
        Assert.NotNull(Player);
        Assert.True(Controls.camTop.enabled);
        // In top view the ground is 100 tall along y instead, and its centre drops to -49.5, so
        // its top face stays at -49.5 + 50 = 0.5, where a unit box's top would be.
        Assert.Equal(new Vector3(1, 100, 1), ground.size);
        Assert.Equal(-49.5f, ground.center.y);
        Near(yellow, Player.renderer.material.color);
        RunTo(57.6f);
        Play("e");
        // Switching views at x 57.6 makes an overlap that kills the player.
        Assert.Null(Player);
    }

    [Fact]
    public void JumpPushesUpInSideViewFromTheGround() {
        StartGame();
        RunTo(1);
        Play("e", "space");
        Assert.True(Controls.rigidbody.velocity.y > 0);
    }

    [Fact]
    public void DeathBurstsInThePlayersColourAndRespawnsAtTheCheckpointAfterThreeSeconds() {
        StartGame();
        RunTo(1);
        Play("e");
        RunTo(30);
        Assert.Null(Player);
        GameObject particles = Engine.objects.Single(o => o.name == "Particles");
        // The burst has 50 particles, tinted in side view's red.
        Assert.Equal(50, particles.GetComponent<ParticleSystem>().particleCount);
        Near(red, particles.GetComponent<ParticleSystem>().startColor);
        Assert.True(particles.GetComponent<ParticleDestroy>().death.isPlaying);
        // 179 frames and then one more, 180 in all, before the player is back.
        Play("179");
        Assert.Null(Player);
        Play("1");
        // No checkpoint was reached, so the respawn point is the start, (-8, 2, 0).
        Assert.Equal(new Vector3(-8, 2, 0), Player.transform.position);
        // The burst object is gone from the scene once the respawn has happened.
        Assert.DoesNotContain(particles, Engine.objects);
    }

    [Fact]
    public void TouchingADeadlyMovingPlatformKills() {
        StartGame();
        RunTo(35);
        Play("e");
        RunTo(45);
        Assert.Null(Player);
    }

    [Fact]
    public void CheckpointBecomesTheSpawnPoint() {
        StartGame();
        RunTo(56);
        Assert.Equal(new Vector3(55, 2, 0), Controls.spawnPoint);
    }

    [Fact]
    public void PlatformsShowIfTheyAreDeadlyAndMovingOnesTravelBothWays() {
        StartGame();
        Transform moving = Level.Find("MovingPlatform");
        Assert.Equal(Color.magenta, Level.Find("DeadlyPlatform").renderer.material.color);
        Assert.Equal(Color.cyan, Level.Find("SafePlatform").renderer.material.color);
        Assert.Equal(Color.green, moving.renderer.material.color);
        Play("120");
        // After 120 frames the platform is at z 8; after 240 it is back at z 4.
        Near(new Vector3(40, 2, 8), moving.position);
        Play("120");
        Near(new Vector3(40, 2, 4), moving.position);
        moving.GetComponent<MovingPlatform>().deadly = false;
        Play("1");
        // A moving platform shows green while deadly and yellow once it is not.
        Assert.Equal(Color.yellow, moving.renderer.material.color);
    }

    [Fact]
    public void ForceSidePutsThePlayerInSideViewAndLocksTheSwitch() {
        StartGame();
        RunTo(70);
        Play("e");
        Assert.False(SideCamera.enabled);
        // Before x 81 the switch to side view does nothing.
        RunTo(81);
        Assert.True(SideCamera.enabled);
        Assert.False(Controls.canSide);
        // Past the force point the switch is locked, so "e" leaves side view on.
        Play("e");
        Assert.True(SideCamera.enabled);
    }

    [Fact]
    public void OldSwitchTriggerTogglesTheViewOnceAndIsGone() {
        StartGame();
        RunTo(63);
        Assert.False(SideCamera.enabled);
        RunTo(66);
        Assert.True(SideCamera.enabled);
        Assert.Null(Level.Find("SwitchToSide"));
    }

    [Fact]
    public void CamerasFollowThePlayer() {
        StartGame();
        Play("60 right", "60 up", "43 left", "43 down");
        Vector3 p = Player.transform.position;
        // The top camera sits 10 above the player, and the side camera sits at z -10 level with
        // him.
        Near(new Vector3(p.x, p.y + 10, p.z), GameObject.FindGameObjectWithTag("top").transform.position);
        Near(new Vector3(p.x, p.y, -10), SideCamera.transform.position);
    }

    [Fact]
    public void FinaleFreezesThePlayerAndPlaysTheCredits() {
        StartGame();
        RunTo(121);
        Play("180", "e", "30 up", "30 down");
        RunTo(130);
        Assert.False(Controls.isAlive);
        Play("1");
        // One frame after death the player has lost both body and collider.
        Assert.Null(Player.GetComponent<Rigidbody>());
        Assert.Null(Player.GetComponent<Collider>());
        Assert.False(SideCamera.orthographic);
        Play("240");
        Transform cam = SideCamera.transform;
        // After 240 frames the side camera has turned to (30, -45, 0) and risen to y 15, z -15.
        Near(new Vector3(30, -45, 0), cam.eulerAngles);
        Assert.Equal(15, cam.position.y, 1);
        Assert.Equal(-15, cam.position.z, 1);
        Near(new Color(0.937f, 0.408f, 0.098f), Player.renderer.material.color);
        Play("240");
        Assert.Equal(90, Player.transform.eulerAngles.z, 1);
        Play("240 right");
        // Holding right for 240 frames leaves x at -8 while the camera's x is at -120.
        Assert.Equal(-8, Player.transform.position.x, 1);
        Assert.Equal(-120, cam.position.x, 1);
    }

    [Fact]
    public void EscapeQuits() {
        Play("10 esc");
        Assert.True(Application.quitRequested);
        // Time.time equals a single deltaTime, so the clock advanced only one step out of the ten
        // frames asked for.
        Assert.Equal(Time.deltaTime, Time.time);
    }

    [Fact]
    public void RespawnPastFiftyIsInSideViewAndPastAHundredAlsoUnlocked() {
        StartGame();
        RunTo(57.6f);
        Play("e", "180");
        // Dying after the checkpoint at 55 respawns the player there.
        Assert.Equal(new Vector3(55, 2, 0), Player.transform.position);
        Play("1");
        Assert.True(SideCamera.enabled);
        Assert.False(Controls.canSide);
        RunTo(121);
        Play("180", "1");
        // Past x 121 the respawn point is (110, 2, 0) and the switch is free again.
        Assert.Equal(new Vector3(110, 2, 0), Player.transform.position);
        Assert.True(SideCamera.enabled);
        Assert.True(Controls.canSide);
    }

    [Fact]
    public void SwitchIsLockedUntilTheMe() {
        StartGame();
        Play("e");
        Assert.False(SideCamera.enabled);
        // The player keeps top view's yellow because the switch stays locked before the Me.
        Near(yellow, Player.renderer.material.color);
    }

    [Fact]
    public void DeathTriggerIgnoresABodyThatIsNotThePlayer() {
        StartGame();
        GameObject crate = new GameObject("Crate");
        crate.AddComponent<BoxCollider>();
        crate.AddComponent<Rigidbody>();
        // The crate is put right on the trigger, yet neither it nor the player is removed.
        crate.transform.position = Level.Find("DeathTrigger").position;
        Play("1");
        Assert.NotNull(Player);
        Assert.Contains(crate, Engine.objects);
    }

    [Fact]
    public void NoJumpInTopViewOrInTheAir() {
        StartGame();
        Play("space");
        // In top view space gives no upward velocity.
        Assert.Equal(0, Controls.rigidbody.velocity.y);
        RunTo(1);
        Play("e", "space", "10");
        float rising = Controls.rigidbody.velocity.y;
        Play("space");
        // A second space while rising leaves the vertical velocity unchanged.
        Assert.Equal(rising, Controls.rigidbody.velocity.y);
    }

    [Fact]
    public void IntroStopsAtItsLeftLimit() {
        Play("120 left");
        Transform point = GameObject.FindGameObjectWithTag("GameController").GetComponent<TimeManager>().preTime.transform.Find("Point");
        // Holding left for long stops the Point between -105.1 and -105.
        Assert.InRange(point.position.x, -105.1f, -105);
    }
}
