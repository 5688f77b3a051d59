/*
 * Drives the player character each physics step. It reads mouse and keys, swaps or drops carried
 * items, and shows the matching fish models and HUD icons. It moves the character by a per-step
 * velocity kept in forcesVector, places an orbiting camera rig and a smoothed second camera, and
 * runs a grapple state machine. It also casts rays downward to find checkpoints, hazards, buttons
 * and teleporters. Mouse motion is summed in Update and used up once per FixedUpdate. Items are
 * plain strings, and a caught fish's object name becomes ItemHand. MasterScript (found as
 * MasterObj) handles checkpoints, death and teleports, and writes back playerRot and the items.
 */
using UnityEngine;

public class PlayerScript : MonoBehaviour {
	private MasterScript masterScript;
	public GameObject heartprefab;
	private GameObject mainCam;
	private GameObject mainCamB;
	private GameObject playerModel;
	private GameObject ShadowPlane;
	private GameObject TrailObject;
	private TrailRenderer traily;
	private bool allowCute = false;
	/// <summary>
	/// Yaw in degrees, wrapped back into about -180..180 each step; MasterScript overwrites it with
	/// a checkpoint's yaw on spawn.
	/// </summary>
	public float playerRot = 0;
	private CharacterController cc;
	/// <summary>
	/// Displacement per physics step, handed straight to cc.Move, so its values are units per step
	/// rather than per second.
	/// </summary>
	private Vector3 forcesVector = new Vector3();
	private float camFov;
	private float fovChange;
	private GameObject torsoBone;
	private GameObject rootBone;
	private GameObject grapplingHook;
	private GameObject aimPlane;
	/// <summary>
	/// One of "dormant", "shooting" or "retracting"; the state machine near the end of FixedUpdate
	/// moves through them in that order.
	/// </summary>
	private string grappleState = "dormant";
	/// <summary>
	/// Compared as strings: the values used in this class are "grapple" and "fishA" to "fishD".
	/// </summary>
	public string ItemBack = "grapple";
	public string ItemHand = "grapple";
	private float faceAngle;
	private GameObject dummyObj;
	private Vector3 grappleTarget = new Vector3();
	/// <summary>
	/// Press latches: each is set while its button is up and cleared when the action fires, so
	/// holding a button acts only once; allowGlide, allowJet and allowCute work the same way.
	/// </summary>
	private bool allowSwap = false;
	private bool allowDrop = false;
	private GameObject backFishA;
	private GameObject handFishA;
	private GameObject backFishB;
	private GameObject handFishB;
	private GameObject backFishC;
	private GameObject handFishC;
	private GameObject backFishD;
	private GameObject handFishD;
	private GameObject GrappleGun;
	private GameObject backFishAhud;
	private GameObject handFishAhud;
	private GameObject backFishBhud;
	private GameObject handFishBhud;
	private GameObject backFishChud;
	private GameObject handFishChud;
	private GameObject backFishDhud;
	private GameObject handFishDhud;
	private GameObject jetFish;
	private GameObject gliderFish;
	/// <summary>
	/// Smoothed mouse speed: input is added and the total decays by 0.9 each step.
	/// </summary>
	private float realmouseX;
	private float realmouseY;
	private float mouseDeltaX;
	private float mouseDeltaY;
	private bool gliding = false;
	private bool jetting = false;
	private bool allowGlide = false;
	private bool allowJet = false;
	/// <summary>
	/// Set false when a jet starts, so the Fire1 press that began the jet cannot also end it until
	/// Fire1 is released.
	/// </summary>
	private bool allowDismount = true;
	/// <summary>
	/// Playback speed of the run animation: 0.5 while carrying fishC, otherwise 1.
	/// </summary>
	private float runSpeed = 1;
	/// <summary>
	/// Whether the hook caught a fish on the current shot; grabbedFish is that fish until
	/// retraction hands it over.
	/// </summary>
	private bool grabbed = false;
	private GameObject grabbedFish;
	// Use this for initialization
	void Start () {
		// GameObject.Find returns null when no active object has the name, and the later
		// dereferences would then throw, so every named object must be in the scene.
		masterScript = GameObject.Find("MasterObj").GetComponent("MasterScript") as MasterScript;
		Screen.lockCursor = true;
		mainCam = GameObject.Find("Main Camera");
		mainCamB = GameObject.Find("Main Camera Real");
		playerModel = GameObject.Find("PlayerModel");
		torsoBone = GameObject.Find("TorsoBone");
		rootBone = GameObject.Find("RootBone");
		aimPlane = GameObject.Find("AimPlane");
		grapplingHook = GameObject.Find("GrapplingHook");
		ShadowPlane = GameObject.Find("ShadowPlane");
		dummyObj = GameObject.Find("dummyObj");
		cc = GetComponent<CharacterController>();
		camFov = mainCam.camera.fieldOfView;
		backFishA = GameObject.Find("fishBackA");
		handFishA = GameObject.Find("fishHandA");
		backFishB = GameObject.Find("fishBackB");
		handFishB = GameObject.Find("fishHandB");
		backFishC = GameObject.Find("fishBackC");
		handFishC = GameObject.Find("fishHandC");
		backFishD = GameObject.Find("fishBackD");
		handFishD = GameObject.Find("fishHandD");
		GrappleGun = GameObject.Find("GrappleGun");
		backFishAhud = GameObject.Find("fishAback_hud");
		handFishAhud = GameObject.Find("fishAhand_hud");
		backFishBhud = GameObject.Find("fishBback_hud");
		handFishBhud = GameObject.Find("fishBhand_hud");
		backFishChud = GameObject.Find("fishCback_hud");
		handFishChud = GameObject.Find("fishChand_hud");
		backFishDhud = GameObject.Find("fishDback_hud");
		handFishDhud = GameObject.Find("fishDhand_hud");
		jetFish = GameObject.Find("jetFish");
		gliderFish = GameObject.Find("gliderFish");
		// The aim dummy stays invisible; it only marks where the hook launches and returns to.
		dummyObj.renderer.enabled = false;
		TrailObject = GameObject.Find("TrailObject");
		TrailObject.transform.position = jetFish.transform.position;
		traily = TrailObject.GetComponent ("TrailRenderer") as TrailRenderer;
	}
	
	void OnGUI () {
	if (!Screen.lockCursor) {
		if (GUILayout.Button ("Lock Mouse Cursor")) {
			Screen.lockCursor = true;
		}
	} else {
		GUILayout.Label ("Press 'Esc' Key to unlock mouse");
	}
}
	/// <summary>
	/// Deltas are summed every rendered frame because frames and physics steps do not line up;
	/// FixedUpdate uses the sums and zeros them.
	/// </summary>
	void Update () {
		mouseDeltaX += Input.GetAxis("Mouse X");
		mouseDeltaY += Input.GetAxis("Mouse Y");
	}
	void FixedUpdate () {
		if(Input.GetButton("Escape")){
			Screen.lockCursor = false;
		}
		if(gliding == true){
			gliderFish.renderer.enabled = true;
		}
		else{
			gliderFish.renderer.enabled = false;
		}
		if(jetting == true){
			jetFish.renderer.enabled = true;
			traily.enabled = true;
			traily.time = 1;
		}
		else{
			jetFish.renderer.enabled = false;
			traily.enabled = false;
			traily.time = 0;
		}
		// Example: one mouse delta of 1 gives 0.4 and then 0.36 after the decay this step, then
		// 0.324, 0.2916 and so on, so turning eases out.
		realmouseX += mouseDeltaX*0.4f;
		realmouseY += mouseDeltaY*0.4f;
		mouseDeltaX = 0;
		mouseDeltaY = 0;
		realmouseX *= 0.9f;
		realmouseY *= 0.9f;
		// Swapping changes the hand item, so any glide or jet, which depend on fishB or fishA in
		// hand, ends.
		if(Input.GetButton("Swap")){
			if(allowSwap){
				allowSwap = false;
				string stemp = ItemBack;
				ItemBack = ItemHand;
				ItemHand = stemp;
				if(gliding){
					gliding = false;
				}
				if(jetting){
					jetting = false;
				}
			}
		}
		else{
			allowSwap = true;
		}
		// Dropping replaces the hand item with the grapple; the fish object was destroyed when it
		// was caught, so nothing is put back in the level.
		if(Input.GetButton("Drop")){
			if(allowDrop){
				allowDrop = false;
				ItemHand = "grapple";
				if(gliding){
					gliding = false;
				}
				if(jetting){
					jetting = false;
				}
			}
		}
		else{
			allowDrop = true;
		}
		// Each fish has a back model, a hand model and a HUD icon for each slot. While jetting
		// with fishA or gliding with fishB, the hand model hides and jetFish or gliderFish shows
		// instead, but the HUD icon stays on.
		if(ItemBack == "fishA"){
			backFishA.renderer.enabled = true;
			backFishAhud.renderer.enabled = true;
		}
		else{
			backFishA.renderer.enabled = false;
			backFishAhud.renderer.enabled = false;
		}
		if(ItemHand == "fishA"){
			if(jetting == false){
				handFishA.renderer.enabled = true;
				handFishAhud.renderer.enabled = true;
			}
			else{
				handFishA.renderer.enabled = false;
				handFishAhud.renderer.enabled = true;
			}
		}
		else{
			handFishA.renderer.enabled = false;
			handFishAhud.renderer.enabled = false;
		}
		if(ItemBack == "fishB"){
			backFishB.renderer.enabled = true;
			backFishBhud.renderer.enabled = true;
		}
		else{
			backFishB.renderer.enabled = false;
			backFishBhud.renderer.enabled = false;
		}
		if(ItemHand == "fishB"){
			if(gliding == false){
				handFishB.renderer.enabled = true;
				handFishBhud.renderer.enabled = true;
			}
			else{
				handFishB.renderer.enabled = false;
				handFishBhud.renderer.enabled = true;
			}
		}
		else{
			handFishB.renderer.enabled = false;
			handFishBhud.renderer.enabled = false;
		}
		if(ItemBack == "fishC"){
			backFishC.renderer.enabled = true;
			backFishChud.renderer.enabled = true;
		}
		else{
			backFishC.renderer.enabled = false;
			backFishChud.renderer.enabled = false;
		}
		if(ItemHand == "fishC"){
			handFishC.renderer.enabled = true;
			handFishChud.renderer.enabled = true;
		}
		else{
			handFishC.renderer.enabled = false;
			handFishChud.renderer.enabled = false;
		}
		if(ItemBack == "fishD"){
			backFishD.renderer.enabled = true;
			backFishDhud.renderer.enabled = true;
		}
		else{
			backFishD.renderer.enabled = false;
			backFishDhud.renderer.enabled = false;
		}
		if(ItemHand == "fishD"){
			handFishD.renderer.enabled = true;
			handFishDhud.renderer.enabled = true;
		}
		else{
			handFishD.renderer.enabled = false;
			handFishDhud.renderer.enabled = false;
		}
		// Children tagged fish are left alone, so a fish caught on the hook keeps its own
		// visibility.
		if(ItemHand == "grapple"){
			GrappleGun.renderer.enabled = true;
			grapplingHook.renderer.enabled = true;
			foreach (Transform child in grapplingHook.transform) {
        		if(child.gameObject.tag != "fish"){
					child.gameObject.renderer.enabled = true;
				}
    		}			
		}
		else{
			GrappleGun.renderer.enabled = false;
			grapplingHook.renderer.enabled = false;
			foreach (Transform child in grapplingHook.transform) {
        		if(child.gameObject.tag != "fish"){
					child.gameObject.renderer.enabled = false;
				}
    		}			
		}
		// Yaw is applied to the model only; the CharacterController itself does not turn.
		playerRot += realmouseX*4;
		playerModel.transform.eulerAngles = new Vector3(0,playerRot,0);
		Vector3 movingVector = new Vector3();
		movingVector.x += Input.GetAxis("Horizontal");
		movingVector.z += Input.GetAxis("Vertical");
		// Input is made camera-relative and flattened. Its length is saved first and applied after
		// normalising, so pitching the camera does not weaken movement: input (0,1) with the
		// camera looking down still gives a horizontal vector of length 1, and zero input stays
		// zero.
		float mag = movingVector.magnitude;
		movingVector = mainCam.transform.TransformDirection(movingVector);
		movingVector.y = 0;
		movingVector.Normalize();
		movingVector *= mag;
		// While jetting, walking input is dropped and Horizontal steers yaw. Horizontal speed
		// becomes 0.4 along the model's facing while vertical speed is kept. A new Fire1 press
		// ends the jet and clears allowJet, so Fire1 must be released before another jet.
		if(jetting == true){
			movingVector = new Vector3();
			playerRot += Input.GetAxis("Horizontal")*2;
			float yvel = forcesVector.y;
			forcesVector = playerModel.transform.forward*0.4f;
			forcesVector.y = yvel;
			if(Input.GetButton("Fire1")){
				if(allowDismount == true){
					allowJet = false;
					jetting = false;
				}
			}
			else{
				allowDismount = true;
			}
		}
		// Horizontal speed gains 2% of the input and is damped by 0.9 each step. Holding full
		// input settles where v = (v+0.02)*0.9, that is 0.18 per step. With fishC the speed is
		// damped twice, so v = (v+0.02)*0.81, about 0.085.
		forcesVector += movingVector*0.02f;
		forcesVector.x *= 0.9f;
		forcesVector.z *= 0.9f;
		if(ItemHand == "fishC" || ItemBack == "fishC"){
			forcesVector.x *= 0.9f;
			forcesVector.z *= 0.9f;
			runSpeed = 0.5f;
		}
		else{
			runSpeed = 1;
		}
		// Gravity takes 0.02 per step, or 0.05 with fishC. Gliding does not add to a fall: once
		// the player is falling, vertical speed is held at -0.04.
		if (gliding == false) {
			if (ItemHand != "fishC" && ItemBack != "fishC") {
				forcesVector.y -= 0.02f;
			} else {
				forcesVector.y -= 0.05f;
			}
		} else {
			if(forcesVector.y < 0){
				forcesVector.y = -0.04f;
			}
			else{
				forcesVector.y -= 0.02f;
			}
		}
		cc.Move(forcesVector);
		// The ground check must follow cc.Move, because isGrounded reflects that move. Landing
		// zeroes vertical speed and ends a glide, and Jump sets an upward speed of 0.5 unless
		// jetting.
		if(cc.isGrounded) {
			forcesVector.y = 0;
			gliding = false;
			if(Input.GetButton("Jump")){
				if(jetting == false){
					forcesVector.y = 0.5f;
				}
			}
		}
		// mainCam is a rig: it is placed at the player, given pitch and yaw, then pushed 1 right,
		// 1 up and 4 back along its own axes. dummyObj gets the same rotation from the torso,
		// offset 0.25 right and 0.5 forward.
		mainCam.transform.position = transform.position;
		dummyObj.transform.position = torsoBone.transform.position;
		Vector3 aimRot = mainCam.transform.eulerAngles;
		aimRot.x -= realmouseY*4;
		aimRot.y = playerRot;
		// Euler x comes back in 0..360, so pitch is clamped at 75 looking down and at 320 (that is
		// -40) looking up, with 200 splitting the two ranges: 80 becomes 75 and 300 becomes 320.
		if(aimRot.x > 75 && aimRot.x < 200){
			aimRot.x = 75;
		}
		if(aimRot.x < 320 && aimRot.x > 200){
			aimRot.x = 320;
		}
		aimRot.z = 0;
		mainCam.transform.eulerAngles = aimRot;
		dummyObj.transform.eulerAngles = aimRot;
		dummyObj.transform.Translate(0.25f,-0,0.5f);
		mainCam.transform.Translate(1,1,-4);
		// Field of view eases 2% per step toward speed*160 above camFov; at 0.18 per step the
		// target is 28.8 degrees wider.
		fovChange -= (fovChange - forcesVector.magnitude*160)*0.02f;
		mainCam.camera.fieldOfView = camFov+fovChange;
		
		// Jetting and gliding use their own clips. Otherwise rising, falling faster than 0.03 per
		// step, running or idle is chosen in that order.
		if(jetting == true){
			playerModel.animation.Play("jet");
		}
		else if(gliding == false){
			if(forcesVector.y > 0){
				playerModel.animation.Play("rise");
			}
			else if(forcesVector.y < -0.03f){
				playerModel.animation.CrossFade("fall");
			}
			else if(movingVector.magnitude > 0.2f){
				playerModel.animation.CrossFade("run");
				// Backward input plays the run clip in reverse.
				if(Input.GetAxis("Vertical") < -0.2f){
					playerModel.animation["run"].speed = -runSpeed;
				}
				else{
					playerModel.animation["run"].speed = runSpeed;
				}
			}
			else{
				playerModel.animation.CrossFade("idle");
			}
		}
		else{
			playerModel.animation.Play("glide");
		}
		
		// The torso bone follows camera pitch and body yaw, so the upper body aims where the
		// camera looks.
		torsoBone.transform.eulerAngles = new Vector3(180+aimRot.x, playerRot, 90);
		if(movingVector.magnitude > 0.2f){
			// Facing comes from the flattened movement direction as atan2 in degrees plus 90:
			// moving along +z gives atan2(-1,0) = -90, so 0; moving along +x gives 90. Backward
			// input adds 180, so the model keeps facing forward while backpedalling.
			faceAngle = Mathf.Atan2(-movingVector.z, movingVector.x);
			faceAngle = faceAngle/Mathf.PI*180;
			faceAngle += 90;
			if(Input.GetAxis("Vertical") < -0.2f){
				faceAngle += 180;
			}
		}
		else{
			faceAngle -= (faceAngle-playerRot)*0.1f;
			faceAngle = playerRot;
		}
		if(jetting == false){
			rootBone.transform.eulerAngles = new Vector3(0, faceAngle, -90);
		}
		else{
			rootBone.transform.localEulerAngles = new Vector3(0, 25, 0);
		}
		// Both angles are wrapped back toward -180..180 after use, so they cannot grow without
		// bound over many turns.
		if(faceAngle < -180){
			faceAngle += 360;
		}
		if(faceAngle > 180){
			faceAngle -= 360;
		}
		if(playerRot < -180){
			playerRot += 360;
		}
		if(playerRot > 180){
			playerRot -= 360;
		}
		// The aim ray goes 20 units from the rig along its forward, on layer 0 only. On a hit the
		// aim marker sits 0.1 off the surface along its normal; on a miss it sits 20 units out.
		// Either way it faces the camera, and the grapple fires at it.
		Ray ray = new Ray(mainCam.transform.position, mainCam.transform.forward);
		RaycastHit hit = new RaycastHit();
		int layerMask = 1 << 0;
		if (Physics.Raycast(ray, out hit, 20, layerMask)){
			aimPlane.transform.position = hit.point+hit.normal*0.1f;
			aimPlane.transform.LookAt(mainCam.transform.position);
			aimPlane.transform.Rotate(90,0,0);
		}
		else{
			aimPlane.transform.position = mainCam.transform.position+mainCam.transform.forward*20;
			aimPlane.transform.LookAt(mainCam.transform.position);
			aimPlane.transform.Rotate(90,0,0);
		}
		// Gliding toggles only while airborne, judged by vertical speed above 0 or below -0.03,
		// and only once per Fire1 press.
		if(ItemHand == "fishB"){
			if(Input.GetButton("Fire1")){
				if(forcesVector.y > 0 || forcesVector.y < -0.03f){
					if(allowGlide == true){
						allowGlide = false;
						gliding = !gliding;
					}
				}
			}
			else{
				allowGlide = true;
			}
		}
		if(ItemHand == "fishA"){
			if(Input.GetButton("Fire1")){
				if(allowJet == true){
					jetting = true;
					allowDismount = false;
				}
			}
			else{
				allowJet = true;
			}
		}
		// With fishD in hand, each Fire1 press spawns one heart at the aim dummy.
		if(ItemHand == "fishD"){
			if(Input.GetButton("Fire1")){
				if(allowCute == true){
					GameObject heartz  = (GameObject)Instantiate(heartprefab);
					heartz.transform.position = dummyObj.transform.position;
					allowCute = false;
				}
			}
			else{
				allowCute = true;
			}
		}
		// While dormant the hook rides the aim dummy. Fire1 with the grapple in hand fixes the
		// target at the aim marker's current position.
		if(grappleState=="dormant"){
			grapplingHook.transform.position = dummyObj.transform.position;
			grapplingHook.transform.eulerAngles = dummyObj.transform.eulerAngles;
			if(Input.GetButton("Fire1")&&ItemHand=="grapple"){
				grappleState = "shooting";
				grappleTarget = aimPlane.transform.position;
				grapplingHook.transform.LookAt(aimPlane.transform.position);
			}
		}
		else if(grappleState == "shooting"){
			grapplingHook.transform.LookAt(grappleTarget);
			grapplingHook.transform.Translate(0,0,0.5f);
			if(Vector3.Distance(grapplingHook.transform.position,grappleTarget) < 1){
				grappleState = "retracting";
			}
			if(grabbed == false){
				GameObject[] fishes = GameObject.FindGameObjectsWithTag("fish");
				for(int i=0;i<fishes.Length;i++){
					if(Vector3.Distance(fishes[i].transform.position,grapplingHook.transform.position) < 1.5f){
						fishes[i].transform.parent = grapplingHook.transform;
						fishes[i].transform.localPosition = new Vector3(0,0,0.5f);
						grabbed = true;
						grabbedFish = fishes[i];
					}
				}
			}
		}
		else if(grappleState == "retracting"){
			grapplingHook.transform.LookAt(grappleTarget);
			grapplingHook.transform.Translate(0,0,0.5f);
			grapplingHook.transform.Rotate(0,180,0);
			grappleTarget = dummyObj.transform.position;
			if(Vector3.Distance(grapplingHook.transform.position,grappleTarget) < 1){
				grappleState = "dormant";
				if(grabbed == true){
					ItemHand = grabbedFish.name;
					Destroy(grabbedFish);
				}
				grabbed = false;
			}
		}
		// The real camera trails the rig, moving 10% of the way in position and 30% in rotation
		// each step, and copies its field of view.
		mainCamB.transform.position = Vector3.Lerp(mainCamB.transform.position, mainCam.transform.position, 0.1f);
		mainCamB.transform.rotation = Quaternion.Slerp(mainCamB.transform.rotation, mainCam.transform.rotation, 0.3f);
		mainCamB.camera.fieldOfView = mainCam.camera.fieldOfView;
		// A downward ray of up to 100 units on layer 0 lays the shadow quad on the ground, aligned
		// to the surface normal. If the player stands above a "check" object, that checkpoint
		// becomes MasterScript's respawn point.
		Ray groundRay = new Ray(transform.position, -Vector3.up);
		RaycastHit groundHit = new RaycastHit();
		if (Physics.Raycast(groundRay, out groundHit, 100, layerMask)){
			ShadowPlane.transform.position = groundHit.point+Vector3.up*0.01f;
			ShadowPlane.transform.LookAt(ShadowPlane.transform.position+groundHit.normal);
			ShadowPlane.transform.Rotate(90,0,0);
			
			if(groundHit.collider.gameObject.tag == "check"){
				CheckpointScript checkScript = groundHit.collider.gameObject.GetComponent("CheckpointScript") as CheckpointScript;
				masterScript.checkpoint = checkScript.checkpointNum;
			}
		}
		Ray hazardRay = new Ray(transform.position, -Vector3.up);
		RaycastHit hazardHit = new RaycastHit();
		int hazardMask = 1 << 9;
		// Layer 9 within 1.2 units below counts as a hazard: the level reloads, and this script
		// clears the player's own motion and flight state.
		if (Physics.Raycast(hazardRay, out hazardHit, 1.2f, hazardMask)){
			masterScript.Die();
			jetting = false;
			gliding = false;
			forcesVector = new Vector3();
		}
		Ray buttonRay = new Ray(transform.position, -Vector3.up);
		RaycastHit buttonHit = new RaycastHit();
		int buttonMask = 1 << 10;
		// Layer 10 buttons react only while fishC is carried in either slot. The hit object sinks
		// to local y -0.1, and its parent's ButtonScript is marked pressed.
		if (Physics.Raycast(buttonRay, out buttonHit, 1.2f, buttonMask)){
			if(ItemHand == "fishC" || ItemBack == "fishC"){
				buttonHit.collider.gameObject.transform.localPosition = new Vector3(0,-0.1f,0);
				ButtonScript bs = buttonHit.collider.gameObject.transform.parent.gameObject.GetComponent("ButtonScript") as ButtonScript;
				bs.pressed = true;
			}
		}
		Ray teleportRay = new Ray(transform.position, -Vector3.up);
		RaycastHit teleportHit = new RaycastHit();
		int teleportMask = 1 << 11;
		// A layer 11 teleporter only sends the player on when its parent's TeleportScript reports
		// activated; it passes that script's levelTarget and checkNum to MasterScript.
		if (Physics.Raycast(teleportRay, out teleportHit, 1.2f, teleportMask)){
			TeleportScript ts = teleportHit.collider.gameObject.transform.parent.gameObject.GetComponent("TeleportScript") as TeleportScript;
			if(ts.activated == true){
				masterScript.Teleport(ts.levelTarget,ts.checkNum);
				gliding = false;
				jetting = false;
			}
		}
		// The trail follows jetFish, and it is shown only while jetting.
		TrailObject.transform.position = jetFish.transform.position;
	}
}
