using UnityEngine;

/// <summary>
/// Once the player completes the stage, unlocks the next one and returns to stage selection.
/// </summary>
public class LevelManager : MonoBehaviour {
	public RescuebitCharacterController player;
	public int stage;									// 0 for Byte0Bit0.

	// Update is called once per frame
	void Update () {
		if (player.levelCompleted) {
			// Stage selection's button N opens stage N-1 while N <= UnlockedLevels, so stage + 2
			// opens the stage after this one.
			if (stage + 2 > PlayerPrefs.GetInt("UnlockedLevels", 1)) {
				PlayerPrefs.SetInt("UnlockedLevels", stage + 2);
			}
			Application.LoadLevel("StageSelectionScreen");
		}
	}
}
