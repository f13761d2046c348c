using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// One class: the tests run one at a time on the stand-in's static scene.
public class JobTests {
	/// <summary>
	/// xUnit builds a new instance for every test, so the static scene, invokes, prefs, time and
	/// requests are cleared before each one.
	/// </summary>
	public JobTests () {
		Engine.Reset ();
	}

	static GameObject Obj (string name, float x = 0, float y = 0, string tag = "Untagged") {
		var g = new GameObject (name) { tag = tag };
		g.transform.position = new Vector2 (x, y);
		return g;
	}

	/// <summary>
	/// With timeScale 1, each frame adds frameTime to Time.time.
	/// </summary>
	static void Frames (int count = 1, float frameTime = 0.02f) {
		for (int i = 0; i < count; i++)
			Engine.Frame (frameTime);
	}

	/// <summary>
	/// A box centred on (x, y), e.g. Ground (0, 4, 100, 1) spans y 3.5 to 4.5; the layer list is
	/// never reset, so Ground keeps one index.
	/// </summary>
	static GameObject Ground (float x, float y, float width, float height) {
		var g = Obj ("ground", x, y);
		g.layer = LayerMask.NameToLayer ("Ground");
		g.AddComponent<Collider2D> ().size = new Vector2 (width, height);
		return g;
	}

	// Started, with her probes as child objects, and the player ahead unless one is given.
	static (witchScript, Rigidbody2D, Animator) Witch (float y, GameObject player = null) {
		var g = Obj ("witch", 0, y);
		var witch = g.AddComponent<witchScript> ();
		witch.player = player ?? Obj ("player", 50, y, "Player");
		Transform Probe (float x, float py) {
			var probe = Obj ("probe", x, py).transform;
			probe.parent = g.transform;
			return probe;
		}
		(witch.groundEnd, witch.groundRight1, witch.groundRight2, witch.groundRight3) = (Probe (0, -0.6f), Probe (0.6f, 0.3f), Probe (0.6f, 0), Probe (0.6f, -0.3f));
		var parts = (witch, g.AddComponent<Rigidbody2D> (), g.AddComponent<Animator> ());
		Frames ();
		return parts;
	}

	/// <summary>
	/// The helper object, named and tagged tag, stays in the scene at the origin; SendMessage
	/// delivers only while target is in Engine.Objects.
	/// </summary>
	static void Touch (GameObject target, string tag) {
		target.SendMessage ("OnTriggerEnter2D", Obj (tag, 0, 0, tag).AddComponent<Collider2D> ());
	}

	static void Hit (GameObject target, GameObject other) {
		target.SendMessage ("OnCollisionEnter2D", new Collision2D { gameObject = other });
	}

	/// <summary>
	/// spawns starts at 1, so the first gap is the delay to the first clone; the count check allows
	/// one new clone per frame and no removal. Over 12.5 s, gaps of 19 to 31 frames (2 or 3 s with
	/// rounding) give 4 to 6 clones, each 16 ahead of the camera's x 10, at the spawner's y −2.
	/// </summary>
	[Fact]
	public void SpawnerClonesOneTrapEvery2Or3SecondsAheadOfTheCamera () {
		Obj ("camera", 10, 0, "MainCamera");
		var trap = Obj ("trap");
		Engine.Objects.Remove (trap);
		Obj ("spawner", 0, -2).AddComponent<spawnTrap> ().tree = new [] { trap };
		var spawns = new System.Collections.Generic.List<int> { 1 };
		for (int frame = 1; frame <= 125; frame++) {
			Frames (1, 0.1f);
			if (Engine.Objects.Count - 2 == spawns.Count)
				spawns.Add (frame);
			Assert.Equal (spawns.Count + 1, Engine.Objects.Count);
		}
		Assert.InRange (spawns.Count - 1, 4, 6);
		Assert.All (spawns.Zip (spawns.Skip (1), (a, b) => b - a), gap => Assert.InRange (gap, 19, 31));
		Assert.All (Engine.Objects.Skip (2), c => Assert.Equal ((26, -2), (c.transform.position.x, c.transform.position.y)));
	}

	/// <summary>
	/// With the camera at x 20 the traps are 17 and 16 behind, so exactly 16 is kept.
	/// </summary>
	[Fact]
	public void TrapScriptDestroysOnlyTrapsMoreThan16UnitsBehindTheCamera () {
		Obj ("camera", 20, 0, "MainCamera");
		var behind = Obj ("trap", 3);
		var edge = Obj ("trap", 4);
		behind.AddComponent<TrapScript> ();
		edge.AddComponent<TrapScript> ();
		Frames ();
		Assert.DoesNotContain (behind, Engine.Objects);
		Assert.Contains (edge, Engine.Objects);
	}

	/// <summary>
	/// Without ground the pending jump point gives only the run velocity; the box spanning y 3.5 to
	/// 4.5 reaches the groundEnd probe at y 4.4, and the jump then fires. speed is set to 1 first
	/// so the check shows the jump restores 3.2.
	/// </summary>
	[Fact]
	public void WitchRunsWhenGroundedAndJumpsAtAJumpPointOnlyOnceGrounded () {
		var (witch, body, anim) = Witch (5);
		Touch (witch.gameObject, "jumppoint");
		Frames ();
		Assert.Equal ((3.2f, 0), (body.velocity.x, body.velocity.y));
		Ground (0, 4, 100, 1);
		witch.speed = 1;
		Frames ();
		Assert.Equal ((8, 2, 3.2f), (body.velocity.y, body.gravityScale, witch.speed));
		Assert.True (anim.GetBool ("jump"));
		Frames ();
		Assert.True (anim.GetBool ("run"));
	}

	[Fact]
	public void WitchClingsToAWallAndLetsGoWhenItIsGone () {
		var wall = Ground (0.7f, 5, 0.4f, 20);
		var (witch, body, anim) = Witch (5);
		Assert.Equal ((true, 0.5f, 0), (anim.GetBool ("cling"), body.gravityScale, witch.speed));
		wall.SetActive (false);
		Frames ();
		Assert.Equal ((false, true, 2), (anim.GetBool ("cling"), anim.GetBool ("jump"), body.gravityScale));
	}

	/// <summary>
	/// A jump point at the wall turns her left (localScale.x −1) with velocity y 8, then pushes her
	/// left at 3.
	/// </summary>
	[Fact]
	public void WitchWallJumpsWhenAJumpIsPendingAtTheWall () {
		Ground (0.7f, 5, 0.4f, 20);
		var (witch, body, _) = Witch (5);
		Touch (witch.gameObject, "jumppoint");
		Frames ();
		Assert.Equal ((-1, 8), (witch.transform.localScale.x, body.velocity.y));
		Frames ();
		Assert.Equal (-3, body.velocity.x);
	}

	[Fact]
	public void WitchEndsTheRunOnPassingOrCatchingThePlayerAndDiesOnATrap () {
		var player = Obj ("player", 10, 1, "Player");
		var (witch, _, anim) = Witch (1, player);
		Assert.Null (Application.requestedLevel);
		witch.transform.position = new Vector2 (10.5f, 1);
		Frames ();
		Assert.Equal ("map", Application.requestedLevel);
		Application.requestedLevel = null;
		Hit (witch.gameObject, player);
		Assert.DoesNotContain (player, Engine.Objects);
		Assert.Equal ("map", Application.requestedLevel);
		Touch (witch.gameObject, "trap");
		Assert.True (anim.GetBool ("die"));
		Assert.Contains (witch.gameObject, Engine.Objects);
		anim.Play ("end");
		Frames ();
		Assert.DoesNotContain (witch.gameObject, Engine.Objects);
	}

	/// <summary>
	/// Time.time stops while timeScale is 0, yet the freeze must hold after 55 frames of 0.05 s
	/// (2.75 s) and be gone after 61 (3.05 s).
	/// </summary>
	[Fact]
	public void WarningFreezesTheGameForThreeSecondsOnlyForThePlayer () {
		var appear = Obj ("appear").AddComponent<appearWitch> ();
		var warning = appear.warning = Obj ("warning");
		Frames ();
		Touch (appear.gameObject, "Enemy");
		Assert.Equal ((false, 1), (warning.activeSelf, Time.timeScale));
		Touch (appear.gameObject, "Player");
		Frames (55, 0.05f);
		Assert.Equal ((true, 0), (warning.activeSelf, Time.timeScale));
		Frames (6, 0.05f);
		Assert.Equal ((false, 1), (warning.activeSelf, Time.timeScale));
	}

	/// <summary>
	/// Only the lowercase ground tag bursts the bubble; Ground, capitalised, does not.
	/// </summary>
	[Fact]
	public void BubbleBurstsOnGroundAndGoesWhenAlive () {
		var bubble = Obj ("bubble");
		var anim = bubble.AddComponent<Animator> ();
		bubble.AddComponent<bubbleScript> ();
		anim.SetBool ("alive", true);
		Frames ();
		Assert.False (anim.GetBool ("alive"));
		Hit (bubble, Obj ("wall", 0, 0, "Ground"));
		Assert.False (anim.GetBool ("burst"));
		Hit (bubble, Obj ("floor", 0, 0, "ground"));
		Assert.True (anim.GetBool ("burst"));
		anim.Play ("alive");
		Frames ();
		Assert.DoesNotContain (bubble, Engine.Objects);
	}

	[Fact]
	public void DemoLoadsTheMapOnceItsAnimatorIsInDie () {
		var anim = Obj ("player").AddComponent<Animator> ();
		anim.gameObject.AddComponent<demo> ();
		Frames ();
		Assert.Null (Application.requestedLevel);
		anim.Play ("die");
		Frames ();
		Assert.Equal ("map", Application.requestedLevel);
	}

	/// <summary>
	/// Input.Press marks Escape for the next frame only, as Frame clears pressed keys at its end.
	/// </summary>
	[Fact]
	public void HelpPanelShowsAndHidesAndEscapeQuits () {
		var help = Obj ("help").AddComponent<helpscript> ();
		var panel = help.help = Obj ("panel");
		Frames ();
		Assert.False (panel.activeSelf);
		help.loadHelp (true);
		Assert.True (panel.activeSelf);
		help.loadHelp (false);
		Assert.False (panel.activeSelf || Application.quitRequested);
		Input.Press (KeyCode.Escape);
		Frames ();
		Assert.True (Application.quitRequested);
	}

	[Fact]
	public void KeyScriptShowsTheCounterThatItsTagNames () {
		PlayerPrefs.SetInt ("totalKey", 2);
		PlayerPrefs.SetInt ("totalCoin", 40);
		var texts = new [] { "key", "totalCoin", "Untagged" }.Select (tag => {
			var g = Obj ("counter", 0, 0, tag);
			return g.AddComponent<keyScript> ().text = g.AddComponent<Text> ();
		}).ToList ();
		texts [2].text = "as it was";
		Frames ();
		Assert.Equal (new [] { "2/3", "Coin: 40", "as it was" }, texts.Select (t => t.text));
	}

	/// <summary>
	/// An unset key reads as 0; the second frame shows the text is refreshed after Start.
	/// </summary>
	[Fact]
	public void TotalCoinShowsTheSavedCoinsOrZero () {
		var coins = Obj ("coins").AddComponent<totalCoin> ();
		coins.text = coins.gameObject.AddComponent<Text> ();
		Frames ();
		Assert.Equal ("Coin: 0", coins.text.text);
		PlayerPrefs.SetInt ("totalCoin", 25);
		Frames ();
		Assert.Equal ("Coin: 25", coins.text.text);
	}

	[Fact]
	public void FirstCoinsAreGrantedOnlyOnce () {
		Obj ("hud").AddComponent<setFirstCoin> ();
		Frames ();
		Assert.Equal ((100, 1), (PlayerPrefs.GetInt ("totalCoin"), PlayerPrefs.GetInt ("First")));
		PlayerPrefs.SetInt ("totalCoin", 30);
		Frames ();
		Assert.Equal (30, PlayerPrefs.GetInt ("totalCoin"));
	}

	/// <summary>
	/// The keys match the parent's name, level3. An unfinished level shows nullstar even at 0.9; a
	/// finished one maps 0, 0.3, 0.5 and 0.8 to off, on1, on2 and on3. GetField finds only public
	/// fields.
	/// </summary>
	[Theory]
	[InlineData (0, 0.9f, "nullstar")]
	[InlineData (1, 0f, "off")]
	[InlineData (1, 0.3f, "on1")]
	[InlineData (1, 0.5f, "on2")]
	[InlineData (1, 0.8f, "on3")]
	public void LevelStarsFollowTheParentLevelsSavedScore (int finish, float score, string sprite) {
		PlayerPrefs.SetInt ("level3finish", finish);
		PlayerPrefs.SetFloat ("level3score", score);
		var star = Obj ("star");
		star.transform.parent = Obj ("level3").transform;
		var level = star.AddComponent<levelScript> ();
		level.image = star.AddComponent<Image> ();
		foreach (var name in new [] { "nullstar", "off", "on1", "on2", "on3" })
			typeof (levelScript).GetField (name).SetValue (level, new Sprite { name = name });
		Frames ();
		Assert.Equal (sprite, level.image.sprite.name);
	}

	/// <summary>
	/// Frames of 0.25 s add up exactly: after 3, 4, 16, 28 and 39 frames the time is 0.75, 1, 4, 7
	/// and 9.75 s, and frame 40, at 10 s, requests start.
	/// </summary>
	[Fact]
	public void StoryShowsPanelsAt1And4And7SecondsThenLoadsStart () {
		var story = Obj ("story").AddComponent<storyScript> ();
		var panels = new [] { story.story1 = Obj ("1"), story.story2 = Obj ("2"), story.story3 = Obj ("3") };
		string Shown () => string.Concat (panels.Select (p => p.activeSelf ? "+" : "-"));
		foreach (var (frames, shown) in new [] { (3, "---"), (1, "+--"), (12, "++-"), (12, "+++"), (11, "+++") }) {
			Frames (frames, 0.25f);
			Assert.Equal (shown, Shown ());
		}
		Assert.Null (Application.requestedLevel);
		Frames (1, 0.25f);
		Assert.Equal ("start", Application.requestedLevel);
		Application.requestedLevel = null;
		story.LoadMap ();
		Assert.Equal ("start", Application.requestedLevel);
	}

	/// <summary>
	/// The image's x is 340 minus the bar's x, e.g. 340 − 5 = 335, and its y stays 7.
	/// </summary>
	[Fact]
	public void ScrollBarMovesTheImageOppositeToItself () {
		var bar = Obj ("bar").AddComponent<ScrollBar> ();
		var image = bar.image = Obj ("image", 50, 7);
		Frames ();
		Assert.Equal (340, image.transform.position.x);
		bar.transform.position = new Vector2 (5, 0);
		Frames ();
		Assert.Equal ((335, 7), (image.transform.position.x, image.transform.position.y));
	}

	[Fact]
	public void OneInterstitialIsShownForTheOneRequest () {
		var admob = Obj ("admob").AddComponent<Admob> ();
		Obj ("ad").AddComponent<ShowInterstitial> ().admob = admob.gameObject;
		Frames (5);
		Assert.Equal (1, admob.shown);
	}
}
