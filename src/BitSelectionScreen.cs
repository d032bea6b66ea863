/*
 * Runs the stage selection menu. Start tints the title and the unlocked bits with the saved color.
 * Update plays Intro until a choice is made, then Outro, which slides the labels away and after
 * two seconds loads the chosen scene. The shared fields playOutro, loadedLevel and inAnimation
 * carry the choice from Intro to Outro, and input counts only once the title has settled.
 */
using UnityEngine;
using System;
using System.Globalization;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;

public class BitSelectionScreen : MonoBehaviour {

	public RectTransform title;
	public RectTransform[] bits;


	public bool playOutro = false;
	public int loadedLevel;
	public float introTimer;
	public float outroTimer;
	
	public bool inAnimation = false;

	private int unlockedLevels;

	// Use this for initialization
	void Start () {
		// Defaults to 1 when nothing is saved, so only the first bit is tinted and only LoadStage0
		// and LoadStage1 pass the check in Intro.
		unlockedLevels = PlayerPrefs.GetInt("UnlockedLevels", 1);

		Color _color = HexToColor(PlayerPrefs.GetString("Color", "3DB375"));
		title.GetComponent<Text> ().color = _color;
		for(int i = 0; i < 5; i++){
			if(i < unlockedLevels){
				bits[i].GetComponent<Text>().color = _color;
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (playOutro) {
			Outro();
		}
		else {
			Intro();
		}
	}

	void Intro() {
		introTimer += Time.deltaTime;

		// The title moves only while it is above 180.1, so inAnimation stays true until it lands
		// and blocks every choice.
		if (title.localPosition.y >= 180.1f) {
			title.localPosition = new Vector2(0, Mathfx.Sinerp(300, 180, introTimer / 2));
			inAnimation = true;	
		}
		else {
			inAnimation = false;
		}

		for (int i = 0; i < bits.Length; i++) {
			if (bits [i].localPosition.x >= 0.1f) {
				bits [i].localPosition = new Vector2 (Mathfx.Sinerp (720 + i * 40, 0, introTimer / 2), bits [i].localPosition.y);
			}

			if (CrossPlatformInputManager.GetButtonDown("LoadStage" + i) && i <= unlockedLevels && inAnimation == false) {
				// Button i maps to level i - 1; for example LoadStage3 sets 2, and Outro later
				// loads Byte2Bit0.
				loadedLevel = i - 1;
				playOutro = true;
			}
		}

		if(Input.GetKeyDown(KeyCode.Escape) && inAnimation == false){
			// -1 tells Outro to slide every bit right and return to TitleScreen.
			loadedLevel = -1;
			playOutro = true;
		}
	}

	void Outro() {
		outroTimer += Time.deltaTime;
		inAnimation = true;
		title.localPosition = new Vector2(0, Mathfx.Sinerp(180, 300, outroTimer / 2));

		if (loadedLevel == -1) {
			for (int i = 0; i < bits.Length; i++) {
				bits[i].localPosition = new Vector2(Mathfx.Sinerp(0, 720 + i * 40, outroTimer / 2), bits[i].localPosition.y);				
			}
			if (outroTimer >= 2) {
				Application.LoadLevel ("TitleScreen");
			}
		}
		else {
			for (int i = 0; i < bits.Length; i++) {
				if(i == loadedLevel){
					bits[i].localPosition = new Vector2(Mathfx.Sinerp(0, 720 + i * 40, outroTimer / 2), bits[i].localPosition.y);
				}
				else {
					bits[i].localPosition = new Vector2(Mathfx.Sinerp(0, -720 - i * 40, outroTimer / 2), bits[i].localPosition.y);
				}
			}
			if (outroTimer >= 2) {
				Application.LoadLevel ("Byte" + loadedLevel + "Bit0");
			}
		}
	}

	/// <summary>
	/// format: RRGGBB
	/// </summary>
	/// <returns>The color.</returns>
	/// <param name="hex">Hex.</param>
	Color HexToColor(string hex){
		byte r = byte.Parse(hex.Substring(0,2), System.Globalization.NumberStyles.HexNumber);
		byte g = byte.Parse(hex.Substring(2,2), System.Globalization.NumberStyles.HexNumber);
		byte b = byte.Parse(hex.Substring(4,2), System.Globalization.NumberStyles.HexNumber);
		// Alpha is fixed at 250 of 255, and hex must hold at least six characters or Substring
		// throws.
		return new Color32(r, g, b, 250);
	}	
}
