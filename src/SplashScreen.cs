/*
 * Shows the splash text in the saved color, plays the SplashFadeOut animation after three seconds
 * and loads TitleScreen after four.
 */
using UnityEngine;
using System.Collections; 
using System.Globalization;
using UnityEngine.UI;

public class SplashScreen : MonoBehaviour {
	public Animator fadeInOutAnimator;
	public Text text;
	private Color color;

	// Use this for initialization
	void Start () {
		color = HexToColor(PlayerPrefs.GetString("Color", "3DB375"));
	}
	
	// Update is called once per frame
	void Update () {
		// A new pair of coroutines starts every frame; the pair from the first frame fires first,
		// at three and four seconds.
		StartCoroutine (FadeOut ());
		StartCoroutine (LoadNextLevel ());
	}

	void LateUpdate (){
		// The color is reapplied every frame, after Update, so the text keeps the saved color.
		text.color = color;
	}

	IEnumerator FadeOut()
	{
		yield return new WaitForSeconds(3);
		fadeInOutAnimator.Play ("SplashFadeOut");
	}

	IEnumerator LoadNextLevel()
	{
		yield return new WaitForSeconds(4);
		Application.LoadLevel ("TitleScreen");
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
