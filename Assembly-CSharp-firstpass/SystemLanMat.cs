/*
 * At start, swaps this renderer's whole material for the non-Japanese one unless SystemLan reports
 * Japanese.
 */
using UnityEngine;

public class SystemLanMat : MonoBehaviour {
	
	//日本語以外のマテリアル
	public Material BackGroundTexture_EN;
	
	
	void Start () {
	
		// Needs a scene object named systemLanguage carrying a SystemLan component.
		string systemLang= GameObject.Find("systemLanguage").GetComponent<SystemLan>().getSysLan();

		
		if (systemLang !="Japanese"){
			//例.マテリアル置き換え（上：サンプルマテリアル）
			renderer.material = BackGroundTexture_EN;
		} 
	}
}
