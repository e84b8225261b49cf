/*
 * Runs the round-end screen. When either player's static health drops to zero, a full-screen blank
 * button waits for a tap; the tap credits the winner and shows two score buttons with per-player
 * images. Tapping either score button respawns both players at fixed points, restores health to
 * 10, normal time, the main camera and both player scripts. On a fifth win it also zeroes the
 * scores and loads level 1x1. window steps through these stages and is shared by both death
 * branches.
 */
using UnityEngine;

public class die : MonoBehaviour {
	public GUISkin skin;
	public Transform p1;
	public Transform p2;
	public static bool game=true;
	public Transform res;
	public Transform P2RespawnPoint;
	public float Spacing;
	public float ButtonSize;
	public static int P1Wins = 0;
	public static int P2Wins=0;

	public Texture2D[] Player2WinImages;
	public Texture2D[] Player1WinImages;
	public int window=0;
	void Update () {
		// ButtonSize uses the same width/6.5 formula as b in both player scripts.
		ButtonSize = Screen.width / 6.5f;
	}
	void OnGUI()
	{
		GUI.skin = skin;
		if (move1.hpNow <= 0) {
						// Only the tapped frame adds a win, because window becomes 1 at once and
						// disables this button afterward.
						if (window == 0 && GUI.Button (new Rect (0, 0, Screen.width, Screen.height), string.Empty)) {
								window = 1;
								P1Wins++;
						}
						if (window == 1) {
								// P1Wins and P2Wins index the image arrays directly, so each array
								// needs entries 0 through 5.
								if (GUI.Button (new Rect (Screen.width / 2, Screen.height /3+ButtonSize, ButtonSize, ButtonSize), Player1WinImages [P1Wins]) || GUI.Button (new Rect (Screen.width / 2, Screen.height /3, ButtonSize, ButtonSize), Player2WinImages [P2Wins])) {
										// Both scores return to 0 before the level reloads once a
										// player reaches five wins.
										if (P1Wins == 5) {
												P1Wins = 0;
												P2Wins = 0;
												Application.LoadLevel ("1x1");
										}
										p1.position = res.position;
										p2.position = P2RespawnPoint.position;
										PlayerOneController.hpNow = 10;
										move1.hpNow = 10;
										Time.timeScale = 1f;
										GameObject.Find ("Main Camera").camera.enabled = true;
										GameObject.Find ("Camera1").camera.enabled = false;
										GameObject.Find ("p1").GetComponent<PlayerOneController> ().enabled = true;
										GameObject.Find ("Camera2").camera.enabled = false;
										GameObject.Find ("p2").GetComponent<move1> ().enabled = true;
										window = 0;
								}
						}
						// The label appears as soon as the fifth win is counted and stays until a
						// score button is tapped.
						if (P1Wins == 5) {
								GUI.Label (new Rect (Screen.width / 3, Screen.height / 4, Screen.width, Screen.height), "Игрок 1 выиграл!");
						}

				}
		if (PlayerOneController.hpNow <= 0) {
						// If both players are at zero health at once, the first branch sets window
						// to 1 first, so only P1Wins is credited.
						if (window == 0 && GUI.Button (new Rect (-10, -10, Screen.width + 10, Screen.height + 10), string.Empty)) {
								window = 1;
								P2Wins++;
						}
						if (window == 1) {
								if (GUI.Button (new Rect (Screen.width / 2, Screen.height / 3+ButtonSize, ButtonSize, ButtonSize), Player1WinImages [P1Wins]) || GUI.Button (new Rect (Screen.width / 2, Screen.height / 3, ButtonSize, ButtonSize), Player2WinImages [P2Wins])) {
										if (P2Wins == 5) {
												P1Wins = 0;
												P2Wins = 0;
												Application.LoadLevel ("1x1");
										}
										p1.position = res.position;
										p2.position = P2RespawnPoint.position;
										PlayerOneController.hpNow = 10;
										move1.hpNow = 10;
										Time.timeScale = 1f;
										GameObject.Find ("Main Camera").camera.enabled = true;
										GameObject.Find ("Camera1").camera.enabled = false;
										GameObject.Find ("p1").GetComponent<PlayerOneController> ().enabled = true;
										GameObject.Find ("Camera2").camera.enabled = false;
										GameObject.Find ("p2").GetComponent<move1> ().enabled = true;
										window = 0;
								}
						}	
						if (P2Wins == 5) {
								GUI.Label (new Rect (Screen.width / 3, Screen.height / 4, Screen.width, Screen.height), "Игрок 2 выиграл!");
				}
		}
}
}
