using UnityEngine;

/// <summary>
/// Both sprites go to the same renderer, so En_nagaoshi is the one that remains.
/// </summary>
[System.Serializable]
public class icon_en : MonoBehaviour {
	
	public string LanguageCountry;
	public Sprite En_icon;
	public Sprite En_nagaoshi;
	
	public virtual void Awake () {
		LanguageCountry = Application.systemLanguage.ToString();
		
		if(LanguageCountry != "Japanese"){
			(gameObject.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite = En_icon;
			(gameObject.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite = En_nagaoshi;
		}
	}
	
	public virtual void Update () 
	{
	}
}
