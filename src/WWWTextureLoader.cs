/*
 * Downloads a texture on its own GameObject and dispatches it with a loaded event.
 */
using System.Collections;
using System.Collections.Generic;

public class WWWTextureLoader:EventDispatcher
{
	private string _url;
	
	public static WWWTextureLoader Create(){
		return new UnityEngine.GameObject("WWWTextureLoader").AddComponent<WWWTextureLoader>();
	}
	
	public void LoadTexture(string url){
		_url = url;
		StartCoroutine(LoadCoroutine());
	}
	
	private System.Collections.IEnumerator LoadCoroutine(){
		
		// Created as soon as StartCoroutine runs, so a later LoadTexture call cannot change the
		// URL this download uses.
		UnityEngine.WWW www = new UnityEngine.WWW(_url);
		yield return www;
		
		dispatch("loaded",www.texture);
	}
}
