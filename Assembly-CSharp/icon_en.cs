using UnityEngine;

/// <summary>
/// Sets the English icon on this sprite and the English long-press hint on the nagaoshi object.
/// </summary>
[System.Serializable]
public class icon_en : MonoBehaviour {
	
	public string LanguageCountry;
	public Sprite En_icon;
	public Sprite En_nagaoshi;
	public GameObject nagaoshi;
	
	public virtual void Awake () {
		LanguageCountry = Application.systemLanguage.ToString();
		
		if(LanguageCountry != "Japanese"){
			(gameObject.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite = En_icon;
			(nagaoshi.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite = En_nagaoshi;
		}
	}
	
	public virtual void Update () 
	{
	}
}
