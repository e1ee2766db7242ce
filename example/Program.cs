// The host's part: builds the boss stage from the game's components and steps its frames, as the
// engine would run the scene. Animation events fire when the boss plays a move.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

// Objects made here join the scene, so each frame's Step reaches their scripts while they are
// active; an object made inactive gets no Start or Update until it is set active.
GameObject Make(string name, bool active = true)
{
    var g = new GameObject(name);
    g.SetActive(active);
    return g;
}

Host.Reset();
var player = Make("Player");
player.tag = "Player";
// A prefab stays out of the scene, so its waveForward never runs itself; only the copies that
// spawnProjectile makes with Instantiate join the scene and move.
var wave = Host.Prefab("Wave");
wave.AddComponent<waveForward>();
player.AddComponent<PlayerController>().projectile = wave;

var cam = Make("Main Camera");
cam.tag = "MainCamera";
cam.transform.position = new Vector3(0, 0, -10);
cam.AddComponent<Camera>();
cam.AddComponent<lockCamX>().player = new[] { player };
// Step calls scripts in the order they were added, so CameraShake's LateUpdate comes after
// lockCamX's and shakes the position lockCamX has already set.
cam.AddComponent<CameraShake>();

var boss = Make("Boss", false);
var bossAnim = boss.AddComponent<Animator>();
boss.AddComponent<bossBehavior>().waitTimes = new[] { 3f, 2.5f, 2f, 1.5f };
var handler = boss.AddComponent<BossAnimHandler>();
handler.debrisSpawn = Make("Debris Spawn");
var spawner = handler.debrisSpawn.AddComponent<DebrisSpawner>();
spawner.debris = Host.Prefab("Debris");
spawner.bomb = Host.Prefab("Bomb");
handler.mySoundSource = Make("Boss Sound");
handler.mySoundSource.AddComponent<AudioSource>();
handler.mySoundSource.AddComponent<playSound>().mySounds = new[] { new AudioClip { name = "roar" }, new AudioClip { name = "swipe" }, new AudioClip { name = "stomp" } };
handler.bossBar = Make("Boss Bar", false);
handler.bossBar.AddComponent<Animator>();
handler.fade = Make("Fade");
handler.fade.AddComponent<Animator>();
handler.dustClouds1 = Make("Dust 1");
handler.dustClouds2 = Make("Dust 2");
foreach (var dust in new[] { handler.dustClouds1, handler.dustClouds2 })
{
    dust.AddComponent<Animator>();
    dust.AddComponent<playDust>();
}
// Right Hand is a prefab, kept out of the scene for copying, unlike the other four parts.
handler.parts = new[] { Make("Head"), Make("Body"), Make("Left Hand"), Make("Right Arm"), Host.Prefab("Right Hand") };

var trigger = Make("Boss Trigger");
var start = trigger.AddComponent<triggerStart>();
start.boss = boss;
start.bar = handler.bossBar;
start.mHP = Make("Boss HP", false);
start.bossAudio = Make("Boss Audio", false);

// The events that each move's animation calls on the boss.
var events = new Dictionary<string, string[]>
{
    ["raiseArmR"] = new[] { "dust1", "playStomp", "shakeMain" },
    ["raiseArmL"] = new[] { "dust2", "playStomp", "shakeMain" },
    ["SwipeAttackR"] = new[] { "spawnRocks" },
    ["SwipeAttack"] = new[] { "spawnRocks", "spawnRHand" },
    ["ThrowBomb"] = new[] { "spawnBomb" },
    ["death"] = new[] { "shakeMain" },
};

// The step is a power of two, so frame * dt stays exact and the phase test below hits exactly 8,
// 16 and 24 seconds (frames 64, 128 and 192).
const float dt = 0.125f;
Host.Step(dt);
trigger.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = player });
Host.Step(dt);
boss.SendMessage("startAI");
// At most 60 / 0.125 = 480 frames, which is one minute of game time, and fewer if a scene named
// thankYou loads first.
for (int frame = 1; SceneManager.loadedScene != "thankYou" && frame <= 60 / dt; frame++)
{
    // A phase every 8 seconds, up to the last.
    if (frame * dt % 8 == 0 && frame * dt <= 24)
    {
        boss.SendMessage("changePhase");
    }
    Host.Step(dt);
    // The state holds the move last played; each move's events fire once and the state is then
    // cleared. Every state the boss plays needs an entry in events, or the lookup throws.
    if (bossAnim.state != null)
    {
        foreach (var e in events[bossAnim.state]) boss.SendMessage(e);
        bossAnim.state = null;
    }
}
