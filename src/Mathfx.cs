using UnityEngine;

/// <summary>
/// Easing curves for the menu animations. Both clamp value to 0..1 and give exactly end at 1.
/// </summary>
public static class Mathfx {
	/// <summary>
	/// Eases out from start to end along a quarter sine.
	/// </summary>
	public static float Sinerp(float start, float end, float value){
		value = Mathf.Clamp01(value);
		return start + (end - start) * Mathf.Sin(value * Mathf.PI * 0.5f);
	}

	/// <summary>
	/// Reaches end at a fifth of the way, overshoots it, and springs back to settle on it.
	/// </summary>
	public static float Berp(float start, float end, float value){
		value = Mathf.Clamp01(value);
		float spring = 1f - Mathf.Cos(value * Mathf.PI * 2.5f) * (1f - value) * (1f - value);
		return start + (end - start) * spring;
	}
}
