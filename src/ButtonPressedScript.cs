/*
 * Shrinks the object to factor times its starting scale while the mouse is held on it, easing back
 * on release.
 */
using UnityEngine;

public class ButtonPressedScript : MonoBehaviour {

	private Vector3 initialScale;
	public float factor=0.8f;

	void Awake () {
		// Taken once in Awake, so every press and release targets the original size, never a
		// partly shrunk one.
		initialScale = transform.localScale;
	}

	void Start () {
	}
	
	void OnMouseDown () {
		iTween.Defaults.easeType = iTween.EaseType.easeOutExpo;
		iTween.ScaleTo(gameObject, initialScale*factor, 0.5f);
	}

	void OnMouseUp () {
		iTween.Defaults.easeType = iTween.EaseType.easeOutExpo;
		iTween.ScaleTo(gameObject, initialScale, 0.5f);
	}
}
