/*
 * Scales coordinates from a 480x800 reference layout to the screen; ratios are computed once, so
 * on 960x1600, (90, 230) becomes (180, 460).
 */
using UnityEngine;

public class PseudoRect {
	static float xRatio = Screen.width/480.0f;
	static float yRatio = Screen.height/800.0f;

	public static Rect SetRect(float x, float y, float w, float h) {
		return new Rect(x*xRatio, y*yRatio, w*xRatio, h*yRatio);
	}
	public static Vector2 SetPointXY(float x, float y) {
		return new Vector2(x*xRatio, y*yRatio);
	}
}
