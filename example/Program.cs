// The engine's part: one level built in code, run in frames of 0.02 s on the stand-in, the witch moved by her velocity.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// Setting position before any parent writes the values straight into localPosition; the
// constructor has already put the object in Engine.Objects.
GameObject Obj (string name, float x = 0, float y = 0, string tag = "Untagged") {
	var g = new GameObject (name) { tag = tag };
	g.transform.position = new Vector2 (x, y);
	return g;
}
var camera = Obj ("camera", 0, 0, "MainCamera");
var ground = Obj ("ground");
ground.layer = LayerMask.NameToLayer ("Ground");
ground.AddComponent<Collider2D> ().size = new Vector2 (1000, 1);
var witch = Obj ("witch", 0, 1);
var body = witch.AddComponent<Rigidbody2D> ();
witch.AddComponent<Animator> ();
var chase = witch.AddComponent<witchScript> ();
chase.player = Obj ("player", 40, 1, "Player");
// Setting parent afterwards keeps localPosition, so each probe ends up offset from the witch by
// (x, y), e.g. groundEnd 0.6 below her.
Transform Probe (float x, float y) {
	var probe = Obj ("probe", x, y).transform;
	probe.parent = witch.transform;
	return probe;
}
chase.groundEnd = Probe (0, -0.6f);
// All three right probes are one transform, 0.6 ahead on her centre line.
chase.groundRight1 = chase.groundRight2 = chase.groundRight3 = Probe (0.6f, 0);
var trap = Obj ("trap", 0, 0, "trap");
trap.AddComponent<TrapScript> ();
// Taken out of the scene, the trap serves only as the original that the spawner clones, as
// trap(Clone).
Engine.Objects.Remove (trap);
Obj ("spawner", 0, 1).AddComponent<spawnTrap> ().tree = new [] { trap };
var hud = Obj ("hud");
hud.AddComponent<setFirstCoin> ();
var coins = hud.AddComponent<totalCoin> ();
coins.text = hud.AddComponent<Text> ();
var admob = Obj ("admob").AddComponent<Admob> ();
hud.AddComponent<ShowInterstitial> ().admob = admob.gameObject;
var traps = new System.Collections.Generic.HashSet<GameObject> ();
while (Application.requestedLevel == null && Time.time < 30) {
	Engine.Frame (0.02f);
	var p = witch.transform.position;
	witch.transform.position = camera.transform.position = new Vector2 (p.x + body.velocity.x * Time.deltaTime, p.y + body.velocity.y * Time.deltaTime);
	// A set, so each clone counts once even after it is destroyed; the last prints compare it with
	// the clones still in the scene.
	traps.UnionWith (Engine.Objects.Where (o => o.name == "trap(Clone)"));
}
MonoBehaviour.print ($"{coins.text.text}; traps spawned {traps.Count}, still there {traps.Count (Engine.Objects.Contains)}; ads shown {admob.shown}");
MonoBehaviour.print ($"witch at x {witch.transform.position.x:0.0} after {Time.time:0.0} s; level asked for: {Application.requestedLevel}");
