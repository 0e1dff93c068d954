using UnityEngine;

public class PseudoRect {
	/// <summary>
	/// Computed once on first use, so later screen size changes are ignored. Example: width 1080
	/// gives a ratio of 2.25, so x 90 becomes 202.5.
	/// </summary>
	static float xRatio = Screen.width/480.0f;
	static float yRatio = Screen.height/800.0f;

	public static Rect SetRect(float x, float y, float w, float h) {
		float x1 = x*xRatio;
		float y1 = y*yRatio;
		float w1 = w*xRatio;
		float h1 = h*yRatio;

		return new Rect(x1, y1, w1, h1);
	}
	public static Vector2 SetPointXY(float x, float y) {
		float x1 = x*xRatio;
		float y1 = y*yRatio;
		return new Vector2(x1, y1);
	}
}
