/*
 * A clickable menu object that loads a level chosen by its current texture; Escape quits.
 */
using UnityEngine;

public class Startmenu : MonoBehaviour {

	public Texture blackText;
	public Texture redText;
	public Texture whiteText;

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown (KeyCode.Escape)) {
			Application.Quit ();
		}
	}

	public void OnMouseDown(){
		// Textures are compared by reference, so only the exact assigned asset matches; any other
		// texture loads nothing.
		if (gameObject.renderer.material.mainTexture == blackText) {
			Application.LoadLevel(3);
		}
		if (gameObject.renderer.material.mainTexture == whiteText) {
			Application.LoadLevel(1);		
		}
		if (gameObject.renderer.material.mainTexture == redText) {
			Application.LoadLevel(2);		
		}
	}
}
