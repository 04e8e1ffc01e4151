/*
 * On Awake, sets the main texture of the renderer's material to BackGroundTexture_EN on any
 * non-Japanese system; Japanese systems keep the original.
 */
using UnityEngine;

[System.Serializable]
public class SystemLanguageSetting : MonoBehaviour {

	public string LanguageCountry;
	public Texture BackGroundTexture_EN;
	
	public virtual void Awake () {

		LanguageCountry = Application.systemLanguage.ToString();
		
		if(LanguageCountry != "Japanese"){
			renderer.material.mainTexture = BackGroundTexture_EN;
		}

	}
	
	public virtual void Update () {}
}
