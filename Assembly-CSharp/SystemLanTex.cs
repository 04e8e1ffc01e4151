/*
 * On Awake, swaps this object's sprite for test on any non-Japanese system and keeps it on
 * Japanese systems.
 */
using UnityEngine;

[System.Serializable]
public class SystemLanTex : MonoBehaviour {

	public string LanguageCountry;
	public Sprite test;
	
	public virtual void Awake () {

		LanguageCountry = Application.systemLanguage.ToString();
		
		if(LanguageCountry != "Japanese"){
			(gameObject.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite = test;
		}

	}
	
	public virtual void Update () {}
}
