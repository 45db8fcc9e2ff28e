/*
 * Each click calls Cal on BlueMusic's BlueMusicScr, then cycles this object's texture through
 * tList.
 */
using UnityEngine;
using System.Collections.Generic;

public class level2Colors : MonoBehaviour {
	public List<Texture> tList = new List<Texture>();
	/// <summary>
	/// Static, so the index is shared by all instances and persists between clicks and scenes.
	/// </summary>
	static int colorValue = 0;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}
	public void OnMouseDown(){
		GameObject blueMusic = GameObject.Find ("BlueMusic");
		BlueMusicScr blueMusicCall = blueMusic.GetComponent<BlueMusicScr> ();
		blueMusicCall.Cal ();
		gameObject.renderer.material.mainTexture = tList [colorValue];
		colorValue ++;
		// Wraps after index 10, so tList needs at least 11 textures.
		if(colorValue >= 11){
			colorValue = 0;		
		}
	}
}
