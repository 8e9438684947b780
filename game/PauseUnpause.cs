/*
 * A click toggle whose GUITexture image is its only state: Update freezes time while unpauseTex is
 * shown and runs it at normal speed while pauseTex is shown.
 */
using UnityEngine;

[System.Serializable]
public class PauseUnpause : MonoBehaviour {
	public GUITexture targetGui;
	public Texture2D pauseTex;
	public Texture2D unpauseTex;

	public virtual void Awake () {
		targetGui.texture = pauseTex;
	}
	public virtual void Update () {
		if(targetGui.texture == unpauseTex) Time.timeScale = 0;
		else if(targetGui.texture == pauseTex) Time.timeScale = 1;
	}
	public virtual void OnMouseDown () {
		if(targetGui.texture == pauseTex) targetGui.texture = unpauseTex;
		else if(targetGui.texture == unpauseTex) targetGui.texture = pauseTex;
	}
}
