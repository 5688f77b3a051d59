// A stand-in for Unity's scene files: each scene builds the objects and components that the scripts look up.
using UnityEngine;

public static class Scenes {
	public static void Register() {
		Application.scenes["Menu"] = () => Obj("Menu", null, 0, 0, 0).AddComponent<MenuScript>();
		Application.scenes["Level0"] = Level0;
		Application.scenes["Level1"] = Level1;
		Application.scenes["Level2"] = Level2;
		Application.scenes["Level_win"] = () => Obj("Win", null, 0, 0, 0).AddComponent<WinScript>();
	}

	static GameObject Obj(string name, GameObject parent, float x, float y, float z) {
		GameObject o = new GameObject(name);
		// A null parent leaves the object at the root, where its local position is its world
		// position.
		o.transform.parent = parent?.transform;
		o.transform.localPosition = new Vector3(x, y, z);
		return o;
	}

	static void Shown(GameObject parent, params string[] names) {
		// State and the tests read this Renderer to tell whether an item is shown.
		foreach (string name in names) Obj(name, parent, 0, 0, 0).AddComponent<Renderer>();
	}

	static GameObject Box(string name, GameObject parent, float x, float y, float z, float width, float height, float depth, int layer) {
		GameObject o = Obj(name, parent, x, y, z);
		o.layer = layer;
		// The size is the full box, centred on the position. Ground at y -0.5 with height 1 has
		// its top at 0.
		o.AddComponent<Collider>().size = new Vector3(width, height, depth);
		return o;
	}

	static void Checkpoint(GameObject root, int num, float z, float facing) {
		// The top is at 0.1 + 0.1 = 0.2, so a player resting on it is centred at 1.2.
		GameObject c = Box("Checkpoint" + num, root, 0, 0.1f, z, 3, 0.2f, 3, 0);
		c.tag = "check";
		c.transform.eulerAngles = new Vector3(0, facing, 0);
		c.AddComponent<CheckpointScript>().checkpointNum = num;
	}

	static void Teleport(GameObject root, float x, float z, string target, int checkNum, params GameObject[] buttons) {
		GameObject t = Obj("Teleport", root, x, 0, z);
		TeleportScript ts = t.AddComponent<TeleportScript>();
		ts.levelTarget = target;
		ts.checkNum = checkNum;
		ts.buttons = buttons;
		Obj("TelParts", t, 0, 1, 0).AddComponent<ParticleEmitter>();
		Box("TeleportPad", t, 0, 0, 0, 2, 0.2f, 2, 11);
	}

	// The player's scene.
	static void Level0() {
		Obj("MasterObj", null, 0, 0, 0).AddComponent<MasterScript>();
		GameObject player = Obj("Player", null, 0, 3, -5);
		player.AddComponent<CharacterController>();
		GameObject heart = Obj("Heart", null, 0, 0, 0);
		heart.AddComponent<HeartScript>();
		heart.AddComponent<Renderer>();
		// Taken out of the object list, the heart is a prefab: no frame runs its scripts and Find
		// misses it, while Instantiate's copy joins the scene.
		Application.objects.Remove(heart);
		player.AddComponent<PlayerScript>().heartprefab = heart;
		GameObject model = Obj("PlayerModel", player, 0, 0, 0);
		model.AddComponent<Animation>();
		GameObject torso = Obj("TorsoBone", model, 0, 0.5f, 0);
		Shown(torso, "fishBackA", "fishBackB", "fishBackC", "fishBackD", "fishHandA", "fishHandB", "fishHandC", "fishHandD", "GrappleGun");
		Shown(Obj("RootBone", model, 0, 0, 0), "jetFish", "gliderFish");
		Obj("Main Camera", null, 0, 0, 0).AddComponent<Camera>();
		Obj("Main Camera Real", null, 0, 0, 0).AddComponent<Camera>();
		Shown(null, "fishAback_hud", "fishAhand_hud", "fishBback_hud", "fishBhand_hud", "fishCback_hud", "fishChand_hud", "fishDback_hud", "fishDhand_hud", "dummyObj", "GrapplingHook");
		Obj("AimPlane", null, 0, 0, 0);
		Obj("ShadowPlane", null, 0, 0, 0);
		// GrapplingHook must already exist, so this comes after the Shown call above.
		GameObject chain = Obj("chain", GameObject.Find("GrapplingHook"), 0, 0, 0);
		chain.AddComponent<LineRenderer>();
		chain.AddComponent<ChainScript>();
		Obj("TrailObject", null, 0, 0, 0).AddComponent<TrailRenderer>();
	}

	// Checkpoint 0 is at the origin, facing north (+z). North of it, on the line the hook flies when the player stands
	// there, float fishA (z 5), fishB (z 11) and fishD (z 15). Checkpoint 1 is at z 26 facing east, toward the button
	// (x 4), fishC (x 7) and the teleport to Level2 (x 9); the hazard is north of it (z 32). The scrolling surface lies west.
	static void Level1() {
		GameObject root = Obj("LevelRootObj", null, 0, 0, 0);
		// Spans x -15 to 15 and z -10 to 50 with its top at 0, under every spot used below.
		Box("Ground", root, 0, -0.5f, 20, 30, 1, 60, 0);
		Checkpoint(root, 0, 0, 0);
		Checkpoint(root, 1, 26, 90);
		Obj("fishA", root, 0.6f, 1.8f, 5).tag = "fish";
		Obj("fishB", root, 0.6f, 1.8f, 11).tag = "fish";
		Obj("fishD", root, 0.6f, 1.8f, 15).tag = "fish";
		Obj("fishC", root, 7, 1.8f, 25.5f).tag = "fish";
		Box("Hazard", root, 0, 0.1f, 32, 3, 0.2f, 3, 9);
		GameObject button = Obj("Button", root, 4, 0, 26);
		button.AddComponent<ButtonScript>();
		Box("ButtonTop", button, 0, 0, 0, 2, 0.2f, 2, 10);
		// checkNum 2 matches Level2's only checkpoint.
		Teleport(root, 9, 26, "Level2", 2, button);
		GameObject surface = Obj("Water", root, -10, 0, 0);
		// Four UVs give the scroll script values to shift.
		surface.AddComponent<MeshFilter>().mesh = new Mesh { uv = new Vector2[4] };
		surface.AddComponent<UVscrollScript>();
	}

	// Checkpoint 2 at the origin; the teleport to the win screen 5 north of it.
	static void Level2() {
		GameObject root = Obj("LevelRootObj", null, 0, 0, 0);
		Box("Ground", root, 0, -0.5f, 0, 20, 1, 20, 0);
		Checkpoint(root, 2, 0, 0);
		Teleport(root, 0, 5, "Level_win", 0);
	}
}
