/*
 * At Start, sets this object's sprite by system language: En_nagaoshi for any language other than
 * Japanese, and Jp_nagaoshi for Japanese.
 */
using UnityEngine;

[System.Serializable]
public class nagaoshi_en : MonoBehaviour {

	public Sprite Jp_nagaoshi;
	public Sprite En_nagaoshi;
	
	public virtual void Start (){
		SetConnectionSprite();
	}
	
	public virtual void SetConnectionSprite() {
			
		if(Application.systemLanguage.ToString() != "Japanese"){
			(gameObject.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite = En_nagaoshi;
		}else{
			(gameObject.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite = Jp_nagaoshi;
		}
	}
}
