    /*
     * Draws the main menu on each GUI pass, scaling the background, title and buttons to the
     * screen size; play loads level 1x1 and quit exits.
     */
    using UnityEngine;
    
    public class MainMenu : MonoBehaviour {
    public GUITexture Background;
    public GUISkin menusk;
    public GUIText menu;
    
    void Start () {
        
    }
    
    void OnGUI () {  
        GUI.skin=menusk;
        Background.pixelInset = new Rect(0, 0, Screen.width, Screen.height);
        menu.pixelOffset=new Vector2(Screen.width/10, -50);
        menu.fontSize=Screen.height/15;
        // With an 800 px wide screen, play starts 80 px from the left and is 640 wide by 256 tall.
        if (GUI.Button(new Rect(Screen.width / 10, Screen.height/4.5f, Screen.width - Screen.width/10*2, (Screen.width - Screen.width/10*2)/2.5f), " ", GUI.skin.GetStyle("play"))) {
            Application.LoadLevel("1x1");
        }
        // Quit shares a row with the square settings button, Screen.height/120 below play; at 800
        // px wide, quit is 640-133-6=501 px.
        if (GUI.Button(new Rect(Screen.width / 10, Screen.height/4.5f+(Screen.width - Screen.width/10*2)/2.5f+Screen.height/120, Screen.width - Screen.width/10*2-Screen.width/6 - Screen.width/120, Screen.width/6), " ", GUI.skin.GetStyle("quit"))) {
            Application.Quit();
        }
        if (GUI.Button(new Rect(Screen.width - Screen.width / 10-Screen.width / 6, Screen.height/4.5f+(Screen.width - Screen.width/10*2)/2.5f+Screen.height/120, Screen.width/6, Screen.width/6), " ", GUI.skin.GetStyle("settings"))) {
        }
    }
    }
