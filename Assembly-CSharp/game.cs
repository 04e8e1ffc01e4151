// C#
using UnityEngine;

[System.Serializable]
public class game : MonoBehaviour
{
	public Camera mainCam;
    private bool flg;
    private float timeCount;
    public GameObject nagaoshi;
	public GameObject hukidashi_01;
    public string LanguageCountry;
	
	public GameObject PlayButton;
	public GameObject game_active;
	public GameObject PSG_active;
	
	public GameObject aw;
	
	public GameObject i01;
	
    // Use this for initialization
    public virtual void Start ()
    {
        flg = false;
        timeCount = 0;
	}
	
	
	
	// Update is called once per frame
	// Iconボタンを押したら、戻る
	public virtual void Update ()
    {
		// Only the frame of the press is checked. A hit named "game" closes the web view, shows
		// PlayButton and the game panel, hides the PSG panel and resets icon i01.
		if (Input.GetMouseButtonDown(0)) {
			string tapName = tappedName();
			Debug.Log ("Hit;" + tapName);

			if (tapName == "game") {
				
				//iconをタップした際にwebviewが邪魔をしないよう、webviewを消去する。
				EtceteraAndroid.inlineWebViewClose();
				Debug.Log ("---------------------url_inlineWebViewClose");

				PlayButton.SetActive(true);

				game_active.SetActive(true);
				PSG_active.SetActive(false);
				i01.animation.Play("selectIcon_idle");
			}
		}
    }
	
	/// <summary>
	/// Converts the mouse position to world space and requires a 2D collider there. The name then
	/// comes from a downward raycast from that point, which can be a different collider when
	/// several overlap. Returns an empty string when nothing is under the tap.
	/// </summary>
	public virtual string tappedName(){
		Debug.Log ("other");
		// Assigning to Vector2 drops the z of the world point.
		Vector2 tapPoint = mainCam.ScreenToWorldPoint(Input.mousePosition);
		Debug.Log ("tapPoint x;" + tapPoint.x + " y;" + tapPoint.y);
		Collider2D collider2D = Physics2D.OverlapPoint(tapPoint);
		
		// Collider2Dが取れた場合にはその名前を取得し、取れない場合には空文字を代入する
		string nameStr;
		if(collider2D){
			Debug.Log ("other 2");
		
			// 元の他のコードの RaycastHit2D で判断してしまう
			RaycastHit2D hit = Physics2D.Raycast(tapPoint, -Vector2.up);
			
			// RayをhitしたかどうかをCheckする
			// RaycastHit2D へのオブジェクトの暗黙的な変換を
			// 使用
			if (hit){
				// hitオブジェクトの情報は、
				// RaycastHit2D.collider plus other RaycastHit2D properties
				Debug.Log ("hit object is " + hit.collider.gameObject.name);
				nameStr = hit.collider.gameObject.name;
			}else{
				nameStr = string.Empty;
			}
		}else{
			nameStr = string.Empty;
		}
		
		return nameStr;
	}
}
