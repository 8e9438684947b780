/*
 * Draws an on-screen frame-rate label: Update smooths the frame time, and OnGUI shows it as fps
 * and milliseconds in a colour set by speed.
 */
using UnityEngine;

[System.Serializable]
public class FSPDisplay : MonoBehaviour {
	public float deltaTime = 0f;
	public virtual void Update() {
		// This moving average closes a tenth of the gap each frame, so from 0 a steady 0.02 s
		// frame gives 0.002 after one frame.
		deltaTime += (Time.deltaTime - deltaTime) * 0.1f;
	}
	public virtual void OnGUI() {
		int w = Screen.width;
		int h = Screen.height;
		GUIStyle style = new GUIStyle();
		Rect rect = new Rect(20, 20, w, h * 2 / 100);
		style.alignment = TextAnchor.UpperLeft;
		style.fontSize = h * 2 / 100;
		float msec = deltaTime * 1000.0f;
		float fps = 1.0f / deltaTime;
		float fpsAbsolute = Time.deltaTime;
		if (fps < 10) style.normal.textColor = new Color (1.0f, 0, 0, 1.0f); // red
		else if (fps < 30) style.normal.textColor = new Color (1.0f, 0.920f, 0.016f, 1.0f); // yellow
		else style.normal.textColor = new Color (0, 1.0f, 0, 1.0f); // green
		if (fpsAbsolute == 0) style.normal.textColor = new Color (0, 0, 0, 0); // off
		string text = string.Format("{0:0.0} fps ({1:0.0} ms)", fps, msec);
		GUI.Label(rect, text, style);
	}
}
