/*
 * At start, replaces only the main texture of this renderer's material whenever the reported
 * system language isn't Japanese.
 */
using UnityEngine;

public class SystemLanTex : MonoBehaviour {
	
	//日本語以外のテキスチャファイル
	public Texture BackGroundTexture_EN;
	
	
	void Start () {
		
		// Same systemLanguage lookup as SystemLanMat.
		string systemLang= GameObject.Find("systemLanguage").GetComponent<SystemLan>().getSysLan();
		
		
		if (systemLang !="Japanese"){
			//例.マテリアルのtex画像置き換え（上：サンプルテキスチャ）
			renderer.material.mainTexture = BackGroundTexture_EN;
		} 
	}
	
	void Update () {
	
	}
}
