/*
 * On Awake, swaps this object's sprite for En_hukidashi on non-Japanese systems; Japanese systems
 * keep the sprite set in the scene.
 */
using UnityEngine;

[System.Serializable]
public class hukidashi_en : MonoBehaviour {

	public string LanguageCountry;
	public Sprite En_hukidashi;
	
	public virtual void Awake () {

		LanguageCountry = Application.systemLanguage.ToString();
		
		if(LanguageCountry != "Japanese"){
			(gameObject.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite = En_hukidashi;
		}

	}
	
	public virtual void Update () {}
}
