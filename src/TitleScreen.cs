/*
 * Animates the title menu and routes to the stage selection, options or credits scene. Start plays
 * music track 0 and tints every Text object with the saved color. FixedUpdate runs Intro until a
 * button sets playOutro, then runs Outro, which moves the elements off screen and loads
 * loadedScreen after one second. inAnimation blocks input during the first second of Intro and
 * during Outro.
 */
using UnityEngine;
using System.Globalization;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;

public class TitleScreen : MonoBehaviour {
	public RectTransform Title;
	public RectTransform PlayGameButton;
	public RectTransform OptionsButton;
	public RectTransform CreditsButton;

	public float introTimer;
	public float outroTimer;
	public bool playOutro;
	private string loadedScreen;
	public UnityEngine.UI.Text[] uiTextElements;
	bool inAnimation = false;

	// Use this for initialization
	void Start () {
		MusicManager.instance.Play (0);
		// FindObjectsOfTypeAll also returns inactive objects, so hidden Text elements are tinted
		// too.
		uiTextElements = Resources.FindObjectsOfTypeAll<UnityEngine.UI.Text>();

		for(int i = 0; i < uiTextElements.Length; i++)
		{
			uiTextElements[i].color = HexToColor(PlayerPrefs.GetString("Color", "3DB375"));
		}
	}

	void FixedUpdate(){
		if (playOutro) {
			Outro ();
		} else {
			Intro ();
		}
	}
	
	// Update is called once per frame
	void Update () {
		//Load levels.
		if (CrossPlatformInputManager.GetButtonDown("LoadLevel") && inAnimation == false) {
			playOutro = true;
			loadedScreen = "StageSelectionScreen";
		}
		
		//Load options.
		if(CrossPlatformInputManager.GetButtonDown("Options") && inAnimation == false)
		{
			// Options and Credits share an if/else, but the LoadLevel check is separate, so if
			// LoadLevel and Options are pressed in the same frame, Options sets loadedScreen last.
			playOutro = true;
			loadedScreen = "OptionsScreen";
		}
		
		//Load credits.
		else if(CrossPlatformInputManager.GetButtonDown("Credits") && inAnimation == false)
		{
			playOutro = true;
			loadedScreen = "Credits";
		}
	}

	void Intro(){
		inAnimation = true;
		introTimer += Time.fixedDeltaTime;
		// This is driven by the time since the level loaded rather than by introTimer, and the
		// title eases from 350 down to 100 over two seconds.
		Title.localPosition = new Vector2(Title.localPosition.x, EaseOutBounce(Time.timeSinceLevelLoad, 350, -250, 2));	
		PlayGameButton.localPosition = new Vector2(PlayGameButton.localPosition.x, Mathfx.Berp(-300, -60, Time.timeSinceLevelLoad/2));
		OptionsButton.localPosition = new Vector2 (OptionsButton.localPosition.x, Mathfx.Berp (-350, -110, Time.timeSinceLevelLoad/2));
		CreditsButton.localPosition = new Vector2 (CreditsButton.localPosition.x, Mathfx.Berp (-400, -160, Time.timeSinceLevelLoad/2));
		if (introTimer >= 1) {
			inAnimation = false;
		}
	}

	void Outro(){
		inAnimation = true;
		outroTimer += Time.fixedDeltaTime;
		// The outro starts at 100, where the intro left the title.
		Title.localPosition = new Vector2(Title.localPosition.x, Mathfx.Berp(100, 350, outroTimer/2));	
		PlayGameButton.localPosition = new Vector2(PlayGameButton.localPosition.x, Mathfx.Berp(-60, -300, outroTimer/2));
		OptionsButton.localPosition = new Vector2 (OptionsButton.localPosition.x, Mathfx.Berp (-110, -350, outroTimer/2));
		CreditsButton.localPosition = new Vector2 (CreditsButton.localPosition.x, Mathfx.Berp (-160, -400, outroTimer/2));

		if (outroTimer >= 1) {
			// The scene loads after one second of outro, when the Berp parameter outroTimer/2 has
			// reached 0.5.
			Application.LoadLevel(loadedScreen);
		}
	}

	/// <summary>
	/// Normalizes time to 0..1 and returns one of three parabolic arcs, or the end value once the
	/// ratio reaches 2.5/2.75. For example, time 1 of 2 gives 0.5, which falls on the second arc:
	/// 0.5 - 1.5/2.75 is about -0.045, 7.5625 times its square plus 0.75 is about 0.766, and 350 -
	/// 250 * 0.766 is about 158.6.
	/// </summary>
	float EaseOutBounce(float currentTime, float startValue, float changeInValue, float totalTime){
		if((currentTime = currentTime / totalTime) < 1 / 2.75f){
			return changeInValue * (7.5625f * currentTime * currentTime) + startValue;
		} else if (currentTime < 2 / 2.75f){
			return changeInValue * (7.5625f * (currentTime -= 1.5f / 2.75f) * currentTime + 0.75f) + startValue;
		} else if (currentTime < 2.5 / 2.75f){
			return changeInValue * (7.5625f * (currentTime -= 2.25f / 2.75f) * currentTime + 0.9375f) + startValue;
		} else {
			return startValue + changeInValue;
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
