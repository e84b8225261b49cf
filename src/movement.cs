    /*
     * Drives player one's soldier each frame: keys named in move and touches on the tex_move
     * textures walk it and turn it, lighting each texture white while in use and gray otherwise.
     * Holding q uses the selected attack slot. Slots 1 and 2 spawn bullets, drawing on static ammo
     * counts and one shared shot timer. Slot 3 is a short melee raycast that lowers move1.hpNow.
     */
    using UnityEngine; 
    
    public class movement : MonoBehaviour { 
    /// <summary>
    /// Static, so every instance and other classes share one count.
    /// </summary>
    static public int CurAmmoAut;
    
    public int AmmoAut; 
    public float ShootSpeedAut; 
    public float ReloadSpeedAut; 
    
    static public int CurAmmoDeag;

    public int AmmoDeag; 
    public float ShootSpeedDeag; 
    public float ReloadSpeedDeag;
    
    /// <summary>
    /// Firing is blocked while this is above zero.
    /// </summary>
    public float ReloadTimer;
    /// <summary>
    /// Seconds left before the next shot; reset to the slot's shoot speed after each shot.
    /// </summary>
    public float ShootTimer;     
    /// <summary>
    /// Selected slot: 1 and 2 fire bullets, 3 is melee; starting at 3 matches the white tex_move[7]
    /// set in Start.
    /// </summary>
    public int attack=3; 
    
    public Transform bullet; 
    public Transform player; 
    /// <summary>
    /// Indexed like tex_move: 1 forward, 2 turn left, 3 back, 4 turn right, 5 to 7 pick slots 1 to
    /// 3; tex_move[0] shows fire state.
    /// </summary>
    public string[] move; 
    public GUITexture[] tex_move;
    public CharacterController controller; 
    public GameObject spawn; 
    public string target;
    
    public static bool auto;
    public static bool deag;

    private Vector3 moveDirection = Vector3.zero; 
    void Start (){ 
        tex_move[7].color=Color.white; 
        controller = GetComponent<CharacterController>(); 
    } 
    
    void Update() { 
        // A dead player one neither moves nor fights until die respawns both.
        if (PlayerOneController.hpNow <= 0) return;
        // Melee ray from the spawn point along the facing, tested to 0.2 units by slot 3.
        Ray ray = new Ray(spawn.transform.position, player.forward); 
        moveDirection = Vector3.forward; 
        // World-space forward follows the player's turn; forward moves one unit per second, back
        // half that.
        moveDirection = player.TransformDirection (moveDirection); 
        if (Input.GetKey(move[1])) { 
    	    controller.Move(moveDirection * Time.deltaTime); 
    	    tex_move[1].color = Color.white; 
    	    animation.CrossFade("soldierRun");     
        } 
        else {
            tex_move[1].color = Color.gray; 
    	    animation.CrossFade("soldierIdle"); 
        } 
        if (Input.GetKey(move[3])) { 
    	    controller.Move(-moveDirection*0.5f*Time.deltaTime); 
    	    tex_move[3].color = Color.white; 
    	    animation.CrossFade("soldierWalk");     
        } 
        else tex_move[3].color = Color.gray; 
        if (Input.GetKey(move[2])) { 
    	    // Turns 150 degrees per second about the vertical axis.
    	    player.Rotate (Vector3.down * 150 * Time.deltaTime); 
    	    tex_move[2].color = Color.white; 
    	    animation.CrossFade("soldierSpinLeft");     
        } 
        else tex_move[2].color = Color.gray; 
        if (Input.GetKey(move[4])) { 
    	    player.Rotate (Vector3.up * 150 * Time.deltaTime); 
    	    tex_move[4].color = Color.white; 
    	    animation.CrossFade("soldierSpinRight");     
        } 
        else tex_move[4].color = Color.gray; 
        
        int count = Input.touchCount;
        RaycastHit hit;

        // Each touch repeats the pad checks, so a touch on a pad moves the player again on top of
        // a held key; with two touches, the second one's else branches can gray a pad the first
        // lit.
        for (var i = 0; i < count; i++) { 
        
            Touch touch = Input.GetTouch(i); 
        
            if (tex_move[1].HitTest(touch.position)) { 
                 controller.Move(moveDirection * Time.deltaTime); 
                 tex_move[1].color = Color.white; 
                 animation.CrossFade("soldierRun");     
            } 
            
            else {
                tex_move[1].color = Color.gray; 
                animation.CrossFade("soldierIdle");  
            } 
            if (tex_move[3].HitTest(touch.position)) { 
                 controller.Move(-moveDirection*0.5f*Time.deltaTime); 
                 tex_move[3].color = Color.white; 
                 animation.CrossFade("soldierWalk");     
            } 
            else tex_move[3].color = Color.gray; 
            if (tex_move[2].HitTest(touch.position)) { 
                 player.Rotate (Vector3.down * 150 * Time.deltaTime); 
                 tex_move[2].color = Color.white; 
                 animation.CrossFade("soldierSpinLeft");     
            } 
            else tex_move[2].color = Color.gray; 
            if (tex_move[4].HitTest(touch.position)) { 
        	    player.Rotate (Vector3.up * 150 * Time.deltaTime); 
    	        tex_move[4].color = Color.white; 
    	        animation.CrossFade("soldierSpinRight");     
            } 
            else tex_move[4].color = Color.gray; 
        }
        
        // The fire indicator stays white while the cooldown runs down by frame time.
        if (ShootTimer>0) {
            tex_move[0].color=Color.white; 
            ShootTimer-=Time.deltaTime;
        }
        else tex_move[0].color=Color.gray; 
        
        if (Input.GetKey("q")) {
            if (attack==1) { 
                // Selecting slot 1 sets ShootSpeedAut to 0, so a held q then fires one bullet
                // every frame until CurAmmoAut reaches 0.
                if ((CurAmmoAut>0)&&(ReloadTimer<=0)&&(ShootTimer<=0)) {
                    Transform Clone = Instantiate(bullet, spawn.transform.position, Quaternion.identity) as Transform;
                    // Spawned with no rotation and pushed along the player's facing with a force
                    // of 2000.
                    Clone.rigidbody.AddForce(player.forward*2000);
                    CurAmmoAut--;
                    ShootTimer=ShootSpeedAut;
                    tex_move[0].color=Color.white;
                }
                else tex_move[0].color=Color.gray;
                // An empty magazine keeps the fire indicator white.
                if (CurAmmoAut == 0) tex_move[0].color=Color.white; 
            }
            if (attack==2) { 
                if ((CurAmmoDeag>0)&&(ReloadTimer<=0)&&(ShootTimer<=0)) {
                    Transform Clone = Instantiate(bullet, spawn.transform.position, Quaternion.identity) as Transform;
                    Clone.rigidbody.AddForce(player.forward*2000);
                    CurAmmoDeag--;
                    // Selecting slot 2 sets this to 2, so slot 2 fires at most once every 2
                    // seconds.
                    ShootTimer=ShootSpeedDeag;
                    tex_move[0].color=Color.white;
                }
                else tex_move[0].color=Color.gray;
                if (CurAmmoDeag == 0) tex_move[0].color=Color.white; 
            }
            if (attack==3) {
                // Only a collider tagged target within 0.2 units is hit; each frame q is held
                // takes 0.5 from move1.hpNow and nudges the player forward 0.3 units per second.
                if (Physics.Raycast (ray, out hit,0.2f)&&(hit.collider.tag==target)) {
                    move1.hpNow-=0.5f;
                    animation.Play("soldierHitFront");
                    controller.Move(moveDirection * 0.3f* Time.deltaTime);
                }
            }
        }
        // Non-short-circuit &; the slot switches only once the static flag is set.
        if (Input.GetKey(move[5])&auto) { 
            attack=1;
            tex_move[5].color=Color.white; 
            tex_move[6].color=Color.gray; 
            tex_move[7].color=Color.gray; 
            // This overrides whatever value ShootSpeedAut had before.
            ShootSpeedAut=0;
        } 
        if (Input.GetKey(move[6])&deag) {
            attack=2;
            tex_move[6].color=Color.white; 
            tex_move[5].color=Color.gray; 
            tex_move[7].color=Color.gray; 
            ShootSpeedDeag=2;
        } 
        // Slot 3 needs no flag, so melee can always be selected.
        if (Input.GetKey(move[7])) {
            attack=3;
            tex_move[7].color=Color.white; 
            tex_move[5].color=Color.gray; 
            tex_move[6].color=Color.gray; 
        }
    }
    } 
