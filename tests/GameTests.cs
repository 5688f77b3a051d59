// What the game does, played from the example's scenes with held input and clicked GUI texts.
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The tests share the engine's static state, so each one resets it through Host.Start and none can
/// run alongside another.
/// </summary>
public class GameTests {
	/// <summary>
	/// Looked up by name on each use, since these objects exist only while Level0 is loaded.
	/// </summary>
	static GameObject Player { get { return GameObject.Find("Player"); } }
	static PlayerScript Items { get { return Player.GetComponent<PlayerScript>(); } }
	static Vector3 Pos { get { return Player.transform.position; } }
	static MasterScript Master { get { return GameObject.Find("MasterObj").GetComponent<MasterScript>(); } }
	static bool Shown(string name) { return GameObject.Find(name).renderer.enabled; }
	static string Clip { get { return GameObject.Find("PlayerModel").animation.playing; } }

	static void Play(params string[] lines) {
		foreach (string line in lines) Host.Play(line);
	}
	/// <summary>
	/// The click line builds Level0 and Level1 at the end of its frame, so MasterObj can be found
	/// right after it. The checkpoint is written before the 40 frames in which the new scripts
	/// first run and the player falls onto that checkpoint.
	/// </summary>
	static void StartGame(int checkpoint = 0) {
		Host.Start();
		Play("click Start Game");
		Master.checkpoint = checkpoint;
		Play("40");
	}
	/// <summary>
	/// y 1.2 recurs because a checkpoint box's top is at 0.2 and the controller keeps the player's
	/// centre 1 above its feet.
	/// </summary>
	static void PlayerAt(float x, float y, float z) {
		Assert.True(Vector3.Distance(Pos, new Vector3(x, y, z)) < 0.1f, Pos.x + "," + Pos.y + "," + Pos.z);
	}
	static void PutPlayer(float x, float y, float z) { Player.transform.position = new Vector3(x, y, z); }
	static void TeleportToWin() {
		StartGame();
		// Marks the button pressed directly, so the Level1 teleport at (9, 26) is active. Its
		// checkNum 2 is expected to become the master's checkpoint, with Level2 replacing Level1
		// while Level0 stays.
		GameObject.Find("Button").GetComponent<ButtonScript>().pressed = true;
		PutPlayer(9, 1.2f, 26);
		Play("40");
		Assert.Equal("Level0+Level2", Host.LoadedScenes());
		Assert.Equal(2, Master.checkpoint);
		PlayerAt(0, 1.2f, 0);
		// Level2's teleport to the win screen is 5 north of its checkpoint.
		PutPlayer(0, 1.2f, 5);
		Play("2");
	}

	[Fact]
	public void StartGameLocksTheCursorAndLandsThePlayerOnCheckpoint0() {
		Host.Start();
		Assert.Equal("Menu", Host.LoadedScenes());
		Assert.False(Screen.lockCursor);
		StartGame();
		Assert.True(Screen.lockCursor);
		Assert.Equal("Level0+Level1", Host.LoadedScenes());
		PlayerAt(0, 1.2f, 0);
	}

	[Fact]
	public void GameStartPutsThePlayerOnTheMastersCheckpointFacingItsWay() {
		StartGame(1);
		PlayerAt(0, 1.2f, 26);
		Assert.Equal(90, Items.playerRot, 1);
	}

	[Fact]
	public void VerticalMovesAlongTheCameraAndJumpLifts() {
		StartGame(1);
		Play("20 Vertical=1");
		Assert.True(Pos.x > 1);
		Assert.Equal(26, Pos.z, 1);
		Assert.Equal("run", Clip);
		Play("1 Jump", "10");
		Assert.True(Pos.y > 4);
		Play("60");
		Assert.True(Player.GetComponent<CharacterController>().isGrounded);
		Assert.Equal("idle", Clip);
	}

	[Fact]
	public void EachFrameOfMouseTurnsAndTiltsTheViewOnceHoweverManyFixedStepsItHolds() {
		StartGame();
		float turn = 0;
		// The mouse is written straight into Input for one Application.Step with one, two or no
		// fixed steps. The next Play line clears it, so each pass adds the same turn.
		foreach (int fixedSteps in new[] { 1, 2, 0 }) {
			Input.axes["Mouse X"] = 1;
			Input.axes["Mouse Y"] = -0.5f;
			Application.Step(fixedSteps);
			Play("100");
			turn += 14.4f; // 1 * 0.4 * 4 * (0.9 + 0.81 + ...)
			Assert.Equal(turn, Items.playerRot, 1);
			// Mouse Y has half the size of Mouse X, so the tilt is expected at half the total
			// turn.
			Assert.Equal(turn / 2, GameObject.Find("Main Camera").transform.eulerAngles.x, 1);
		}
	}

	[Fact]
	public void EscapeUnlocksTheCursorAndTheGuiButtonLocksIt() {
		StartGame();
		Play("1 Escape");
		Assert.False(Screen.lockCursor);
		Assert.Equal(new[] { "Lock Mouse Cursor" }, GUI.drawn);
		Play("click Lock Mouse Cursor");
		Assert.True(Screen.lockCursor);
	}

	[Fact]
	public void TheHookBringsAFishIntoTheHand() {
		StartGame();
		// From checkpoint 0 the hook flies north, and fishA at z 5 is the nearest fish on that
		// line; 70 frames give the shot time to return.
		Play("1 Fire1", "70");
		Assert.Equal("fishA", Items.ItemHand);
		Assert.Null(GameObject.Find("fishA"));
		Assert.True(Shown("fishHandA"));
		LineRenderer chain = GameObject.Find("chain").GetComponent<LineRenderer>();
		Assert.Equal(GameObject.Find("dummyObj").transform.position, chain.positions[1]);
	}

	[Fact]
	public void AHookShotWithNoFishComesBackEmpty() {
		StartGame();
		// At x -5 the line north misses every fish, so all four tagged fish remain.
		PutPlayer(-5, 1.2f, 0);
		Play("1 Fire1", "70");
		Assert.Equal("grapple", Items.ItemHand);
		Assert.Equal(4, GameObject.FindGameObjectsWithTag("fish").Length);
	}

	[Fact]
	public void SwapExchangesTheItemsAndDropTakesTheGrapple() {
		StartGame();
		Items.ItemHand = "fishB";
		Items.ItemBack = "fishA";
		Play("5 Swap");
		Assert.Equal("fishA", Items.ItemHand);
		Assert.Equal("fishB", Items.ItemBack);
		Assert.True(Shown("fishHandA") && Shown("fishBback_hud") && !Shown("GrappleGun"));
		Play("1 Drop");
		Assert.Equal("grapple", Items.ItemHand);
		Assert.True(Shown("GrappleGun") && !Shown("fishHandA"));
	}

	[Fact]
	public void TheJetFishFliesForwardUntilFire1AgainAfterLettingGo() {
		StartGame();
		Items.ItemHand = "fishA";
		// The empty frame first makes Fire1 a fresh press; z above 3 shows the flight carried the
		// player north of the checkpoint.
		Play("1", "10 Fire1");
		Assert.True(Pos.z > 3);
		Assert.Equal("jet", Clip);
		// Releasing for a frame and pressing again ends the flight; the last 10 frames show no
		// further drift.
		Play("1", "1 Fire1", "40");
		Assert.NotEqual("jet", Clip);
		float z = Pos.z;
		Play("10");
		Assert.Equal(z, Pos.z, 1);
	}

	[Fact]
	public void TheGliderTogglesOncePerPressInTheAirAndLandingEndsIt() {
		StartGame();
		Items.ItemHand = "fishB";
		Play("1", "1 Fire1", "1");
		Assert.False(Shown("gliderFish"));
		Play("1 Jump", "4 Fire1", "40");
		float y = Pos.y;
		Play("1");
		// After a jump and 40 frames, one gliding frame lowers the player by 0.04.
		Assert.Equal(0.04f, y - Pos.y, 3);
		Assert.Equal("glide", Clip);
		Play("200");
		Assert.False(Shown("gliderFish"));
		Assert.Equal("idle", Clip);
	}

	[Fact]
	public void OnlyTheHeavyFishPressesTheButtonThatActivatesTheTeleport() {
		StartGame();
		ButtonScript button = GameObject.Find("Button").GetComponent<ButtonScript>();
		TeleportScript teleport = GameObject.Find("Teleport").GetComponent<TeleportScript>();
		// The button stands at (4, 26); without fishC on the back, ten frames there press nothing.
		PutPlayer(4, 1.2f, 26);
		Play("10");
		Assert.False(button.pressed || teleport.activated);
		Items.ItemBack = "fishC";
		Play("2");
		Assert.True(button.pressed && teleport.activated);
		Assert.Equal(-0.1f, GameObject.Find("ButtonTop").transform.localPosition.y);
		Assert.True(GameObject.Find("TelParts").GetComponent<ParticleEmitter>().emit);
	}

	[Fact]
	public void OnePressOfTheCuteFishMakesOneHeartThatLasts60Frames() {
		StartGame();
		Items.ItemHand = "fishD";
		// Fire1 is held five frames, yet only one heart appears; with the 55 frames after, it
		// lasts 60, and one more frame removes it.
		Play("1", "5 Fire1", "55");
		Assert.Equal(1, Application.objects.Count(o => o.name == "Heart(Clone)"));
		Play("1");
		Assert.Null(GameObject.Find("Heart(Clone)"));
	}

	[Fact]
	public void WalkingOntoCheckpoint1MakesItTheMasters() {
		StartGame();
		// Checkpoint 1's box spans z 24.5 to 27.5 with its top at 0.2. Starting at z 23.5 with
		// feet at 0, the player walks north onto it within the 0.3 step-up.
		PutPlayer(0, 1, 23.5f);
		Play("20 Vertical=1");
		Assert.Equal(1, Master.checkpoint);
	}

	[Fact]
	public void TheHazardRespawnsThePlayerWithTheGrapple() {
		StartGame();
		Items.ItemHand = "fishA";
		Items.ItemBack = "fishB";
		// The hazard box sits at z 32 on layer 9, north of checkpoint 1.
		PutPlayer(0, 1.2f, 32);
		Play("40");
		PlayerAt(0, 1.2f, 0);
		Assert.Equal("grapple", Items.ItemHand);
		Assert.Equal("grapple", Items.ItemBack);
	}

	[Fact]
	public void TeleportsLoadLevel2AtItsCheckpointThenTheWinScreen() {
		TeleportToWin();
		Assert.Equal("Level_win", Host.LoadedScenes());
		Assert.Null(GameObject.Find("MasterObj"));
	}

	[Fact]
	public void TheWinScreenUnlocksTheCursorAndQuits() {
		TeleportToWin();
		Assert.False(Screen.lockCursor);
		Play("click Quit Game");
		Assert.True(Application.quit);
	}

	[Fact]
	public void TheSurfaceScrollsItsUvs() {
		StartGame();
		Mesh mesh = GameObject.Find("Water").GetComponent<MeshFilter>().mesh;
		// mesh.uv returns a copy, so u keeps the value read before the frame.
		float u = mesh.uv[0].x;
		Play("1");
		Assert.True(mesh.uv[0].x > u);
	}
}
