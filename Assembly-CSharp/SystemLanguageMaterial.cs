/*
 * On Awake, replaces the renderer's material with BackGroundMaterial_EN on any non-Japanese system
 * and leaves Japanese systems unchanged.
 */
using UnityEngine;

[System.Serializable]
public class SystemLanguageMaterial : MonoBehaviour {
	
	public string LanguageCountry;
	public Material BackGroundMaterial_EN;
	
	public virtual void Awake () {

		LanguageCountry = Application.systemLanguage.ToString();
		
		if(LanguageCountry != "Japanese"){
			renderer.material = BackGroundMaterial_EN;
		}

	}
}
