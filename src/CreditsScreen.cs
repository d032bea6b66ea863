using UnityEngine;
using System.Collections; 
using System.Globalization;
using UnityEngine.UI;
using System.Threading;


/// <summary>
/// Types each line letter by letter, pauses, deletes it and moves to the next; after the last line
/// it returns to the title 5 seconds later.
/// </summary>
public class CreditsScreen : MonoBehaviour {

	public Text text;

	public string[] lines;
	private int lineCnt = 0;
	private int letterCnt = 0;
	private bool deleting = false;
	private float waitTime = 0;

	// Use this for initialization
	void Start () {
		MusicManager.instance.Play (2);

		text.color = HexToColor (PlayerPrefs.GetString ("Color", "3DB375"));
	}
	
	// Update is called once per frame
	void Update () {
		// A letter is typed or deleted only once waitTime, its pause or a line's hold, has passed.
		if (deleting == true) {
			if (Time.time >= waitTime) DeleteLetter ();
			if(letterCnt == 0)
			{
				deleting = false;
				lineCnt+=1;
			}
		}
		else if (lineCnt < lines.Length) {
			if(letterCnt >= lines[lineCnt].Length)
			{
				if(lineCnt == lines.Length-1){
					StartCoroutine(LoadLevel());
				}
				else {
					// The line is held 3 seconds before it is deleted.
					waitTime = Time.time + 3;
					deleting = true;
				}
			}
			else if (Time.time >= waitTime)
			{
				TypeLetter();
			}
		}
		
		if (Input.GetKeyDown (KeyCode.Escape)) {
			StartCoroutine(LoadLevel ());
		}	
	}
	
	void TypeLetter()
	{
		waitTime = Time.time + 0.1f;
		// '+' stands for a line break and still counts as one letter, so deletion removes the "\n"
		// as well.
		if(lines[lineCnt][letterCnt] == '+')
		{
			text.text += "\n";
		}
		else
		{
			text.text += lines[lineCnt][letterCnt];
		}
		letterCnt++;
	}
	
	void DeleteLetter()
	{
		waitTime = Time.time + 0.025f;
		// Deletes exactly as many characters as were typed, down to letterCnt 0.
		text.text = text.text.Remove (text.text.Length - 1);
		letterCnt--;
	}
	
	IEnumerator LoadLevel()
	{
		yield return new WaitForSeconds (5);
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
