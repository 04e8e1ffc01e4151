// C#
using UnityEngine;

[System.Serializable]
public class icon : MonoBehaviour
{
	public Camera mainCam;
    private bool flg;
    private float timeCount;
    public string LanguageCountry;
	
	public GameObject PSG;
	public GameObject i01;
	
	public GameObject PlayButton;
	public GameObject PSG_active;
	public GameObject game_active;
	
	public GameObject no_network_jp;
	public GameObject no_network_en;
	public GameObject nagaoshi;

    // Use this for initialization
    public virtual void Start ()
    {
        flg = false;
        timeCount = 0;
	}
	// Update is called once per frame
	public virtual void Update ()
    {
		
		// Runs every frame. Offline it tracks holds on PSG, and online it handles taps that open
		// the web view. The no-network messages are toggled to match, and the English one only on
		// non-Japanese systems.
		if(Application.internetReachability == NetworkReachability.NotReachable){
			noConnectAndroid();
			
			no_network_jp.SetActive(true);
			LanguageCountry = Application.systemLanguage.ToString();
			if(LanguageCountry != "Japanese"){
				no_network_en.SetActive(true);
			}
			
		}else{
			ConnectAndroid();
			
			no_network_jp.SetActive(false);
			LanguageCountry = Application.systemLanguage.ToString();
			if(LanguageCountry != "Japanese"){
				no_network_en.SetActive(false);
			}
		}
    }
	
	/// <summary>
	/// On the press frame over PSG, switches the panels to PSG and opens an inline web view at the
	/// top-left corner, full screen width and about 88% of the screen height.
	/// </summary>
	public virtual void ConnectAndroid()
	{
			if (Input.GetMouseButtonDown(0)) {
				string tapName = tappedName();
				
				if(tapName == "PSG"){
					
					PlayButton.SetActive(false);
					
					PSG_active.SetActive(true);
					game_active.SetActive(false);
					
					//日本語圏のデバイスでは2のような値が入る。
					int viewWidth = Screen.width;
					// For example, a 1920 px screen at density 3 gives 1920 × 0.88 / 3 = 563.2,
					// cast to 563. Below density 2 the division is skipped, so 1280 px at density
					// 1.5 gives 1126.
					float viewHeight = Screen.height*0.88f/DisplayMetricsAndroid.Density;
					
					if(DisplayMetricsAndroid.Density < 2){
						viewHeight = Screen.height*0.88f;
					}
					
					LanguageCountry = Application.systemLanguage.ToString();
					
					// Non-Japanese systems load the localized page and Japanese systems the
					// default one.
					if(LanguageCountry != "Japanese"){
						EtceteraAndroid.inlineWebViewShow("http://jp.promo-site.example/android_webview_localize_en.html", 0, 0, viewWidth, (int)viewHeight);
					}else{
						EtceteraAndroid.inlineWebViewShow("http://jp.promo-site.example/android_webview.html?utm_source=Inaiinaibaa&utm_medium=KIDS&utm_campaign=Android", 0, 0, viewWidth, (int)viewHeight);
					}
				}
			}
	}
	
	/// <summary>
	/// Tracks a hold that starts on PSG. flg is set on the press frame, timeCount grows while the
	/// button stays down, and flg is cleared once three seconds pass.
	/// </summary>
	public virtual void noConnectAndroid()
	{
		if (Input.GetMouseButton(0)) {
			
			if (Input.GetMouseButtonDown(0)) {
				string tapName = tappedName();
				if(tapName == "PSG"){
					flg = true;
					timeCount = 0;
				}
			}else{
				if(flg){
					timeCount += Time.deltaTime;
					
					// At 60 fps, about 180 held frames reach this point.
					if(timeCount >= 3){
						flg = false;
					}
				}
			}
			
		}else{
			if (Input.GetMouseButtonUp(0)) {

			}
		}
	}
	
	/// <summary>
	/// Works the same way as the tap lookup in game. A collider must overlap the point, and the
	/// name comes from a downward raycast from it; otherwise the result is an empty string.
	/// </summary>
	public virtual string tappedName(){
		Vector2 tapPoint = mainCam.ScreenToWorldPoint(Input.mousePosition);
		
		Collider2D collider2D = Physics2D.OverlapPoint(tapPoint);
		
		// Collider2Dが取れた場合にはその名前を取得し、取れない場合には空文字を代入する
		string nameStr;
		//android対応
		if(collider2D){
			RaycastHit2D hit = Physics2D.Raycast(tapPoint, -Vector2.up);

			// RayをhitしたかどうかをCheckする
			// RaycastHit2D へのオブジェクトの暗黙的な変換を
			// 使用
			if (hit){
				// hitオブジェクトの情報は、
				// RaycastHit2D.collider plus other RaycastHit2D properties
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
