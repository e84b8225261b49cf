/*
 * Runs the first player's combat in a local two-player match. Each frame it sizes the on-screen
 * touch buttons from the screen width, draws ammo and health bars, and handles firing and weapon
 * switching from keys q, 1, 2 and 3 or from touches on the buttons. Health, ammo and weapon unlock
 * flags are static fields, so the pickups, die and move1 read and change them directly, and this
 * knife lowers move1.hpNow. When its own health reaches zero it swaps cameras, slows time and
 * disables move1 until die restores them.
 */
using UnityEngine;

public class PlayerOneController : MonoBehaviour {
	
	public GUITexture forw;
	public GUITexture back;
	public GUITexture left;
	public GUITexture right;
	public GUITexture fire;
	public GUITexture automat;
	public GUITexture deagle;
	public GUITexture knife;
	
	/// <summary>
	/// Static magazine shared with the pickups. autoPat sets it to 30, each shot spends one, and
	/// death clears it.
	/// </summary>
	public static int CurAmmoAut;
	public int AmmoAut;
	
	public float ShootSpeedAut;
	public float ReloadSpeedAut;
	
	public static int CurAmmoDeag;
	public int AmmoDeag;
	
	public float ShootSpeedDeag;
	public float ReloadSpeedDeag;
	
	public float ReloadTimer;
	public float ShootTimer;
	public Transform bullet;
	
	/// <summary>
	/// Unlock flags set by autoPat and deagPat. Weapons 1 and 2 can be selected only once these are
	/// true.
	/// </summary>
	public static bool auto;
	public static bool deag;
	
	/// <summary>
	/// Selected weapon: 1 for the automat button, 2 for deagle, 3 for knife, which is the default.
	/// Every firing branch tests this value.
	/// </summary>
	public int attack= 3;
	
	/// <summary>
	/// Static health that move1's knife lowers, hp pickups raise and die resets to 10. The instance
	/// field hp below is only the bar width derived from it.
	/// </summary>
	public static float hpNow = 10;
	public float hp = 10;
	public Texture2D line;
	public Transform p1;
	
	public float ap1;
	public float dp1;
	/// <summary>
	/// a is the gap between buttons and b is each button's side. Update sets both, so OnGUI uses
	/// the values from the latest Update.
	/// </summary>
	public float a;
	public float b;
	
	public CharacterController controller ;
	private Vector3 moveDirection = Vector3.zero;
	void Start(){
		// The knife is the starting weapon (attack 3), so its button starts lit.
		knife.color=Color.white;
		controller = GetComponent<CharacterController>();		
	}
	void OnGUI(){	
		// The ammo bars sit above the automat and deagle buttons. Their negative height draws each
		// bar 10 pixels upward from just above the button row.
		GUI.DrawTexture (new Rect (3*(a+b), Screen.height-a-b, ap1,  -10), line);
		GUI.DrawTexture (new Rect (4*(a+b), Screen.height-a-b, dp1,  -10), line);
		GUI.DrawTexture (new Rect (0, Screen.height-2*(a+b), hp,  -10), line);
	}
	
	void Update(){	
		Ray ray = new Ray(GameObject.Find("Spawn").transform.position, p1.forward);
		RaycastHit hit;
		// This runs every frame while health is at or below zero, so the camera swap and slowdown
		// keep being applied until die resets hpNow.
		if (hpNow <= 0) {
			animation["soldierDieBack"].wrapMode = WrapMode.Once; 
			animation.Play("soldierDieBack");
			GameObject.Find ("Main Camera").camera.enabled = false;
			GameObject.Find ("Camera2").camera.enabled = true;	
			// Time runs at one tenth speed while dead, and die sets timeScale back to 1.
			Time.timeScale=0.1f;
			GameObject.Find ("p2").GetComponent<move1> ().enabled = false;
			// Ammo is zeroed, but the auto and deag unlock flags stay set.
			CurAmmoAut = 0;
			CurAmmoDeag = 0;
		} 
		// Each health point is worth b/10 pixels, doubled. With b = 100, full health 10 gives
		// 100/10*10*2 = 200 pixels. b is still last frame's value here, so the bar is zero wide on
		// the first frame.
		hp = b / 10*hpNow * 2;
		// Integer division truncates before the assignment, so a width of 650 gives a = 5, not
		// 5.41.
		a = Screen.width / 120;
		b =  Screen.width / 6.5f;
		// The bottom row runs left to right, each button b + a after the previous one: left, back,
		// right, automat, deagle, knife. Fire and forw sit one row up.
		left.pixelInset = new Rect (0, 0, b, b);
		back.pixelInset = new Rect (b+a, 0,  b, b);
		right.pixelInset = new Rect (2*(b + a), 0,  b, b);
		automat.pixelInset = new Rect (3*(b+a), 0,  b, b);
		deagle.pixelInset = new Rect (4*(b+a), 0,  b, b);
		knife.pixelInset = new Rect (5*(b+a), 0,  b, b);
		fire.pixelInset = new Rect (0, b+a,  b, b);
		forw.pixelInset = new Rect (b+a, b+a, b,  b);
		

		// The automat bar is b wide at 30 rounds and the deagle bar at 5 rounds, matching the
		// pickup amounts. For example, b = 100 with 12 rounds gives 40 pixels.
		ap1= b / 30 * CurAmmoAut;
		dp1= b / 5 * CurAmmoDeag;
		// A dead player fires and strikes no more until die respawns both.
		if (hpNow <= 0) return;
		// The fire button stays lit while the cooldown counts down in seconds and turns gray once
		// the weapon is ready.
		if(ShootTimer > 0)
		{
			fire.color = Color.white;
			ShootTimer -= Time.deltaTime;
		}else{
		fire.color = Color.gray;
			}
		// Holding q attempts a strike or shot on every frame the key stays down.
		if (Input.GetKey ("q")) {
						if (attack == 1) {
								// The single & evaluates all three tests. A shot needs ammo,
								// ReloadTimer at or below zero, and an expired cooldown.
								if (CurAmmoAut > 0 & ReloadTimer <= 0 & ShootTimer <= 0) {
										Transform clone;
										clone = (Transform)Instantiate (bullet, GameObject.Find ("Spawn").transform.position, Quaternion.identity);
										// The bullet spawns unrotated at Spawn and is pushed along
										// p1's facing with a fixed force of 2000.
										clone.rigidbody.AddForce (p1.forward * 2000);
										CurAmmoAut--;
										// Key 1 sets ShootSpeedAut to 0, so once selected the
										// automat fires on every frame the trigger is held, until
										// ammo runs out.
										ShootTimer = ShootSpeedAut;
										fire.color = Color.white;
								} else {
										fire.color = Color.gray;
								}
								// This check runs after the shot attempt, so an empty magazine
								// leaves the fire button lit.
								if (CurAmmoAut == 0) {
										fire.color = Color.white;
								}
						}
						if (attack == 2) {
								if (CurAmmoDeag > 0 & ReloadTimer <= 0 & ShootTimer <= 0) {
										Transform clone;
										clone = (Transform)Instantiate (bullet, GameObject.Find ("Spawn").transform.position, Quaternion.identity);
										clone.rigidbody.AddForce (p1.forward * 2000);
										CurAmmoDeag--;
										ShootTimer = ShootSpeedDeag;

										fire.color = Color.white;
								} else {
										fire.color = Color.gray;
								}
								if (CurAmmoDeag == 0) {
										fire.color = Color.white;
								}
				
						}
					
						if (attack == 3) {
								// The knife reaches only 0.1 units from Spawn along the facing,
								// and only a collider tagged p2 counts. Each frame it connects
								// removes 0.5 health.
								if (Physics.Raycast (ray, out hit, 0.1f)) {
										if (hit.collider.tag == "p2") {
												
												move1.hpNow -= 0.5f;
												animation.Play ("soldierHitFront");
												controller.Move (moveDirection * 0.3f * Time.deltaTime); 
										}
								}
								
						}
				}
				// Selecting a weapon needs its pickup flag. It also overwrites that weapon's
				// cooldown: 0 for automat, 2 seconds for deagle.
				if(Input.GetKey("1")&auto) {
						attack = 1;
						automat.color = Color.white;
						deagle.color=Color.gray;
						knife.color=Color.gray;
						ShootSpeedAut = 0;
				}
				if(Input.GetKey("2")&deag) {
						attack = 2;
						deagle.color = Color.white;
						automat.color=Color.gray;
						knife.color=Color.gray;
						ShootSpeedDeag = 2f;
				}
				if(Input.GetKey("3")) {
						attack = 3;
						knife.color = Color.white;
						automat.color=Color.gray;
						deagle.color=Color.gray;
				}					
				// Each touch is tested against every button independently, so one touch can both
				// fire and select a weapon in the same frame.
				int count = Input.touchCount;
		for (int i = 0; i < count; ++i) {
			Touch touch = Input.GetTouch(i);
			if(fire.HitTest(touch.position))
			{
				if (attack == 1) {
						if (CurAmmoAut > 0 & ReloadTimer <= 0 & ShootTimer <= 0) {
								Transform clone;
								clone = (Transform)Instantiate (bullet, GameObject.Find ("Spawn").transform.position, Quaternion.identity);
								clone.rigidbody.AddForce (p1.forward * 2000);
								CurAmmoAut--;
								ShootTimer = ShootSpeedAut;
								fire.color = Color.white;
						} else {
								fire.color = Color.gray;
						}
						if (CurAmmoAut == 0) {
								fire.color = Color.white;
						}
				}
				if (attack == 2) {
						if (CurAmmoDeag > 0 & ReloadTimer <= 0 & ShootTimer <= 0) {
								Transform clone;
								clone = (Transform)Instantiate (bullet, GameObject.Find ("Spawn").transform.position, Quaternion.identity);
								clone.rigidbody.AddForce (p1.forward * 2000);
								CurAmmoDeag--;
								ShootTimer = ShootSpeedDeag;
								fire.color = Color.white;
						} else {
								fire.color = Color.gray;
						}
						if (CurAmmoDeag == 0) {
								fire.color = Color.white;
						}
				}
				if (attack == 3) {
						// The touch knife reaches 0.09 units, slightly shorter than the keyboard
						// path's 0.1.
						if (Physics.Raycast (ray, out hit, 0.09f)) {
								if (hit.collider.tag == "p2") {
										
										move1.hpNow -= 0.5f;
										animation.Play ("soldierHitFront");
										controller.Move (moveDirection * 0.3f * Time.deltaTime); 
								}
						}
						
				}
		}
			if(automat.HitTest(touch.position)&auto)
			{
					attack = 1;
					automat.color = Color.white;
					deagle.color=Color.gray;
					knife.color=Color.gray;
					ShootSpeedAut = 0;
			}
				if(deagle.HitTest(touch.position)&deag)
				{
					attack = 2;
					deagle.color = Color.white;
					automat.color=Color.gray;
					knife.color=Color.gray;
					ShootSpeedDeag = 2f;
				}
				if(knife.HitTest(touch.position))
				{
						attack = 3;
						knife.color = Color.white;
						automat.color=Color.gray;
						deagle.color=Color.gray;
				}			
				
				
		
	
		}
	}
}
