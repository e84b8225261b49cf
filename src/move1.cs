/*
 * Controls the second player with the same health, ammo bars, weapons and death handling as
 * PlayerOneController, mirrored to the opposite screen corner, and adds movement. Keys p, ;, l and
 * ' or the forw, back, left and right buttons move the CharacterController and spin transform p1,
 * each with an animation. Key o fires, and keys 9, 0 and - pick weapons. Static health, ammo and
 * flags are shared with the pickups, die and PlayerOneController, and this knife lowers
 * PlayerOneController.hpNow.
 */
using UnityEngine;

public class move1 : MonoBehaviour {
	
	public GUITexture forw;
	public GUITexture back;
	public GUITexture left;
	public GUITexture right;
	public GUITexture fire;
	public GUITexture automat;
	public GUITexture deagle;
	public GUITexture knife;
	
	public static int CurAmmoAut;
	public int AmmoAut;
	
	public float ShootSpeedAut;
	public float ReloadSpeedAut;
	
	public  static int CurAmmoDeag;
	public int AmmoDeag;
	
	public float ShootSpeedDeag;
	public float ReloadSpeedDeag;
	
	public float ReloadTimer;
	public float ShootTimer;
	public Transform bullet;
	
	public static bool auto;
	public static bool deag;
	
	public int attack= 3;
	
	public  static float hpNow = 10;
	public float hp = 10;
	public Texture2D line;
	public Transform p1;
	public bool kn;

	public float ap1;
	public float dp1;

	public float a;
	public float b;

	
	public CharacterController controller ;
	private Vector3 moveDirection = Vector3.zero;
	
	void Start(){
		knife.color =Color.white;
		controller = GetComponent<CharacterController>();		
	}
	void OnGUI(){	
		// The bars are mirrored: x counts in from the right edge and the widths are negative, so
		// each bar grows leftward, a + b below the top.
		GUI.DrawTexture (new Rect (Screen.width-3*(a+b), a+b, -ap1, 10), line);
		GUI.DrawTexture (new Rect (Screen.width-4*(a+b), a+b, -dp1, 10), line);
		GUI.DrawTexture (new Rect (Screen.width, 2*(a+b), -hp, 10), line);
	}
	/// <summary>
	/// In the editor, draws a red ray 155 units long from Spawn1 along p1's facing, which is the
	/// direction the knife ray uses.
	/// </summary>
	void OnDrawGizmosSelected()
	{
		Gizmos.color = Color.red;
		Vector3 direction = p1.TransformDirection(Vector3.forward) * 155;
		Gizmos.DrawRay(GameObject.Find("Spawn1").transform.position, direction);
	}
	void Update(){	
		Ray ray = new Ray(GameObject.Find("Spawn1").transform.position, p1.forward);
		RaycastHit hit;
		// Enables Camera1, the counterpart of Camera2 in PlayerOneController. die turns both
		// cameras off again on respawn.
		if (hpNow <= 0) {
			animation.Play ("soldierDieFront");
			GameObject.Find ("Main Camera").camera.enabled = false;
			GameObject.Find ("Camera1").camera.enabled = true;	
			Time.timeScale=0.1f;
			GameObject.Find ("p1").GetComponent<PlayerOneController> ().enabled = false;
		
			
			CurAmmoAut=0;
			CurAmmoDeag=0;
			
		} 
		// Same formula as the first player: full health 10 with b = 100 gives a 200-pixel bar. It
		// uses last frame's b.
		hp = b / 10*hpNow * 2;
		a = Screen.width / 120;
		b = Screen.width / 6.5f;
		// Insets are measured back from 1, so the buttons stack leftward and downward. With b =
		// 100 and a = 5, left sits at x = -99 and back at 1 - 210 = -209.
		left.pixelInset = new Rect (1-b, 1-b, b, b);
		back.pixelInset = new Rect (1-2*(b+a), 1-b, b, b);
		right.pixelInset = new Rect (1-3*(b + a), 1-b, b, b);
		automat.pixelInset = new Rect (1-4*(b+a), 1-b, b, b);
		deagle.pixelInset = new Rect (1-5*(b+a), 1-b, b, b);
		knife.pixelInset = new Rect (1-6*(b+a), 1-b, b, b);
		fire.pixelInset = new Rect (1-b, 1-2*(b+a), b, b);
		forw.pixelInset = new Rect (1-2*(b+a), 1-2*(b+a),  b, b);
		
		// Full bars are again 30 automat rounds and 5 deagle rounds, each b wide.
		ap1= b / 30 * CurAmmoAut;
		dp1= b / 5 * CurAmmoDeag;
		// A dead player neither moves nor fights until die respawns both.
		if (hpNow <= 0) return;

		// Converts forward in p1's local space to world space each frame. Rotation alone sets the
		// result, so it stays one unit long. Both movement and the knife push use it.
		moveDirection = Vector3.forward;
		moveDirection = p1.TransformDirection(moveDirection);
		// Each held key applies its own Move or Rotate. Running covers 1 unit per second and
		// backing 0.5, so holding both nets 0.5 units forward.
		if (Input.GetKey ("p")) {
			controller.Move (moveDirection  * Time.deltaTime); 
			forw.color = Color.white;
			animation.CrossFade("soldierRun");
		} else {
			forw.color = Color.gray;
			animation.CrossFade("soldierIdle");
		}
		if (Input.GetKey (";")) {
			controller.Move (-moveDirection  * 0.5f * Time.deltaTime); 
			back.color = Color.white;
			animation.CrossFade("soldierWalk");
		} else {
			back.color = Color.gray;
		}
		if (Input.GetKey ("l")) {
			// Turns at 150 degrees per second about the vertical axis: down turns left and up
			// turns right.
			p1.Rotate (Vector3.down * 150* Time.deltaTime);
			left.color = Color.white;
			animation.CrossFade("soldierSpinLeft");
			
		}else {
			left.color = Color.gray;
		}
		if (Input.GetKey ("'")) {
			p1.Rotate (Vector3.up * 150* Time.deltaTime);
			right.color = Color.white;
			animation.CrossFade("soldierSpinRight");
		} else {
			right.color = Color.gray;
		}
		if(ShootTimer > 0)
		{
			fire.color = Color.white;
			ShootTimer -= Time.deltaTime;
		}else{
			fire.color = Color.gray;
		}
		// Holding o uses the same fire rules as PlayerOneController: ammo, ReloadTimer and
		// cooldown must all allow the shot.
		if (Input.GetKey ("o")) {
						if (attack == 1) {
								if (CurAmmoAut > 0 & ReloadTimer <= 0 & ShootTimer <= 0) {
										Transform clone;
										clone = (Transform)Instantiate (bullet, GameObject.Find ("Spawn1").transform.position, Quaternion.identity);
										clone.rigidbody.AddForce (p1.forward * 2000);
										CurAmmoAut--;
										// With ShootSpeedAut set to 0 by selection, the automat
										// fires on every frame o is held.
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
										clone = (Transform)Instantiate (bullet, GameObject.Find ("Spawn1").transform.position, Quaternion.identity);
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
								// This knife reaches 0.2 units when struck with o, but 0.1 when
								// struck by touch. Only a collider tagged p1 takes the 0.5 damage.
								if (Physics.Raycast (ray, out hit, 0.2f)) {
										if (hit.collider.tag == "p1") {
												
												PlayerOneController.hpNow -= 0.5f;
												animation.Play ("soldierHitFront");
												// While the strike connects, each frame nudges this
												// player forward 0.3 units per second.
												controller.Move (moveDirection * 0.3f * Time.deltaTime); 
										}
								}
								
						}
				}
				// Selection needs the pickup flag and resets the cooldown: 0 for automat, 2
				// seconds for deagle.
				if(Input.GetKey("9")&auto) {
						attack = 1;
						automat.color = Color.white;
						deagle.color=Color.gray;
						knife.color=Color.gray;
						ShootSpeedAut = 0;
				}
				if(Input.GetKey("0")&deag) {
						attack = 2;
						deagle.color = Color.white;
						automat.color=Color.gray;
						knife.color=Color.gray;
						ShootSpeedDeag = 2f;
				}
				if(Input.GetKey("-")) {
						attack = 3;
						knife.color = Color.white;
						automat.color=Color.gray;
						deagle.color=Color.gray;
				}					
				// Every touch is checked against every button, and a miss grays that button, so
				// with several touches the last touch decides the colors left showing.
				int count = Input.touchCount;
		for (int i = 0; i < count; ++i) {
			Touch touch = Input.GetTouch(i);
			// A touch on forw moves at the same 1 unit per second as key p; a touch anywhere else
			// requests idle.
			if(forw.HitTest(touch.position))
				{
				controller.Move (moveDirection * Time.deltaTime); 
				forw.color = Color.white;
				animation.CrossFade("soldierRun");
			} else {
				forw.color = Color.gray;
				animation.CrossFade("soldierIdle");
			}
			if(back.HitTest(touch.position))
				{
				controller.Move (-moveDirection * 0.5f * Time.deltaTime); 
				back.color = Color.white;
				animation.CrossFade("soldierWalk");
			} else {
				back.color = Color.gray;
			}
			if(left.HitTest(touch.position))
				{
						p1.Rotate (Vector3.down * 150* Time.deltaTime);
						left.color = Color.white;
						animation.CrossFade("soldierSpinLeft");
						
			}else {
				left.color = Color.gray;
			}
			if(right.HitTest(touch.position))
				{
						p1.Rotate (Vector3.up * 150* Time.deltaTime);
						right.color = Color.white;
						animation.CrossFade("soldierSpinRight");
			} else {
				right.color = Color.gray;
			}
			if(fire.HitTest(touch.position))
			{
				if (attack == 1) {
					if (CurAmmoAut > 0 & ReloadTimer <= 0 & ShootTimer <= 0) {
						Transform clone;
						clone = (Transform)Instantiate (bullet, GameObject.Find ("Spawn1").transform.position, Quaternion.identity);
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
						clone = (Transform)Instantiate (bullet, GameObject.Find ("Spawn1").transform.position, Quaternion.identity);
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
					if (Physics.Raycast (ray, out hit, 0.1f)) {
						if (hit.collider.tag == "p1") {
							
							PlayerOneController.hpNow -= 0.5f;
							animation.Play ("soldierHitFront");
							controller.Move (moveDirection * 0.3f * Time.deltaTime); 
						}
					}
					
				}

				
				
			}
			// Weapon buttons are tested for every touch, including touches that also hit fire.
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
		}}

}
