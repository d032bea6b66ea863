/*
 * Lets the player cycle through seven preset colors, tinting the back label, the color label and
 * every listed sprite at once. The choice is saved to PlayerPrefs only when leaving for the title
 * screen.
 */
using UnityEngine;
using System.Globalization;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;

public class OptionsScreen : MonoBehaviour {
	private Color color;
	private int colorNumber;
	public Text backText;
	public Text colorText;
	public SpriteRenderer[] sprites;

	private int currentColor;
	private string[] hexColors = {"F37351", "D7DF21", "3DB375", "52C6EB", "3E4693", "693D90", "DC2D93"};

	// Use this for initialization
	void Start () {
		// The saved index and the saved hex string both default to entry 2, 3DB375, so with no
		// saved data they agree.
		currentColor = PlayerPrefs.GetInt ("ColorNumber", 2);
		color = HexToColor(PlayerPrefs.GetString("Color", "3DB375"));
		ChangeColor();
	}
	
	// Update is called once per frame
	void Update () {
		if(CrossPlatformInputManager.GetButtonDown("ChangeColorNext"))
		{
			// Index 6 is the last entry, so Next from 6 wraps to 0.
			if (currentColor <= 5) {
				currentColor++;
			} else {
				currentColor = 0;
			}
			color = HexToColor (hexColors [currentColor]);
			ChangeColor();
		}
		
		if(CrossPlatformInputManager.GetButtonDown("ChangeColorPrevious"))
		{
			if (currentColor > 0) {
				currentColor--;
			} else {
				currentColor = hexColors.Length - 1;
			}
			color = HexToColor (hexColors [currentColor]);
			ChangeColor();
		}
		
		if(CrossPlatformInputManager.GetButtonDown("Back") || Input.GetKeyDown(KeyCode.Escape))
		{
			// Both keys are written together, so the index and the hex string read back in Start
			// name the same color.
			PlayerPrefs.SetString("Color", hexColors[currentColor]);
			PlayerPrefs.SetInt("ColorNumber", currentColor);
			Application.LoadLevel("TitleScreen");
		}
	}
	
	void ChangeColor()
	{
		backText.color = color;
		colorText.color = color;
		for(int i = 0; i < sprites.Length; i++)
		{
			sprites[i].color = color;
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
		return new Color32(r, g, b, 250);
	}
}
