/*
 * Runs a looping tap-to-reveal scene. The cameraAction coroutine plays a camera animation, shows
 * two text objects and a finger hint while a language-dependent voice plays, and then turns on
 * clickBool. A tap in pressBut swaps the picture material and plays the reply voice chosen
 * earlier. After a pause, nextPicture swaps the material again and restarts cameraAction, so
 * clickBool allows one tap per cycle. Update watches, separately, for a held Home button and the
 * Escape key, and either one loads the Title scene.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// 基本キャラクターのまねっこメインスクリプト
///</summary>
[System.Serializable]
public class ScriptBasic : MonoBehaviour
{
	//フィールド

    /// <summary> カメラオブジェクトの参照用</summary>
    public GameObject cameraObj;

    /// <summary> fingerオブジェクトの参照用</summary>
    public GameObject fingerObj;

    /// <summary> pictureオブジェクトの参照用</summary>
    public GameObject pictureObject;

    /// <summary> 基本キャラクターモンスター外見の素材の配列 </summary>
    public Material[] monsterMat = new Material[20];

    /// <summary> 基本キャラクターモンスター外見の顔部分の配列 </summary>
    public Sprite[] monsterSpr;

    /// <summary> 基本キャラクターのカメラアニメーションの名前 </summary>
    public string camera01string;

    /// <summary> 基本キャラクターの喋りアニメーションの名前 </summary>
    public string camera02string;

    /// <summary> 基本の説明テキスト </summary>
    public GameObject textBaObj;

    /// <summary> テキストインアイのテキスト </summary>
    public GameObject textInaiAObj;

    /// <summary> テキストインアイのテキスト </summary>
    public GameObject textInaiBObj;

    /// <summary> インアイの説明文ぺーか </summary>
    public AudioClip soundPeeka;

    /// <summary> インアイの説明文ぶー </summary>
    public AudioClip soundBoo;

    /// <summary> 基本キャラの説明:「イナイシャンイナーイ」</summary>
    public AudioClip soundInai;

    /// <summary> 基本キャラの説明:「えへえへえへえへー！」</summary>
    public AudioClip soundBa;

    /// <summary> ちゃんちゃんちゃちゃー！</summary>
    public AudioClip soundEffect;


	//プライベートフィールド
	/// <summary> 基本キャラクターモンスターの画像切り替え処理用</summary>
	 int playNo;

    /// <summary> 舌の乗ったクリック判定</summary>
    bool clickBool;

    /// <summary> クリック音声 </summary>
    public AudioClip clickAudio;

    /// <summary> choiceVoiceの音声格納用変数</summary>
    AudioClip audioChoice;

    /// <summary> Androidの言語の取得</summary>
    string LanguageCountry;

    /// <summary> タッチのbool</summary>
    bool touchBool;

    /// <summary> タッチの時間</summary>
    float deltaTime;

    /// <summary> 3秒経過の画像</summary>
    public GameObject threeSecObj2;
    /// <summary>
    /// Starts false, so an Escape key already held when the scene opens does not count as a press
    /// until it has been released once.
    /// </summary>
    bool EnablePushBackKey;

	//メソッド
	 void Start()
	{
		//初期化
		playNo = 0;

		deltaTime = 0;

		//描画するかどうか決定するフラグ

		clickBool = false;

		fingerObj.active = false;
		
		textBaObj.active = false;
		textInaiAObj.active = false;
		textInaiBObj.active = false;

		// Expects an object named systemLanguage in the scene, and the result is read only by
		// chooseVoice.
		LanguageCountry = GameObject.Find("systemLanguage").GetComponent<SystemLan>().getSysLan();

		StartCoroutine(cameraAction());
	}
	
	/// <summary>
	/// カメラの動き＋指紋表示アニメと音声の流れ
	/// </summary>
	 IEnumerator cameraAction()
	{
		cameraObj.animation.Play(camera01string);

		yield return new WaitForSeconds(0.5f);
		textInaiAObj.active = true;
		// Must run before any tap, because it sets audioChoice, which pressBut plays.
		chooseVoice();

		yield return new WaitForSeconds(0.5f);
		textInaiBObj.active = true;

		yield return new WaitForSeconds(0.5f);
		
		fingerObj.active = true;
		fingerObj.animation.Play("finger_appear");
		
		yield return new WaitForSeconds(0.24f);
		fingerObj.animation.Play("finger");

		// Set only after the finger animation starts, so taps made during the intro are ignored.
		clickBool = true;

	}

	/// <summary>
	/// 機種での言語判定からの音声選択
	/// </summary>
	 void chooseVoice()
	{
		// Any language string other than exactly "Japanese" gets the Peeka/Boo pair.
		if(LanguageCountry != "Japanese")
		{
			playSound(soundPeeka,0.5f); 
			audioChoice = soundBoo; 
		}

		else
		{
			playSound(soundInai,0.5f);
			audioChoice = soundBa;
		}
	}
	
    /// <summary>
    /// 選択した音声を再生する 	
    /// </summary>
    /// <param name="soundClip">サウンドクリップ</param>
	/// <param name="volume">ボリューム</param>
    public void playSound(AudioClip soundClip, float volume)
    {

        // Plays a one-shot clip at the world origin, so several clips can overlap, as in pressBut.
        AudioSource.PlayClipAtPoint(soundClip, new Vector3(0, 0, 0), volume);

    }

	/// <summary>
	/// 画像がタップされた時の処理
	/// </summary>
	public void pressBut()
	{
      if(clickBool)
      {

          GameObject.Find("Flurry").GetComponent<flurryInit>().logEvent("clickAll");
          GameObject.Find("Flurry").GetComponent<flurryInit>().logEvent("clickBasic");

          // Cleared first so repeated taps do nothing until cameraAction sets it again.
          clickBool = false;
          fingerObj.active = false;

          changeMaterial();

          cameraObj.animation.Play(camera02string);

          textBaObj.active = true;

          playSound(audioChoice, 0.5f);
          playSound(soundEffect, 0.5f);

          textInaiAObj.active = false;
          textInaiBObj.active = false;

          // The coroutine's 2.8 s wait covers the spoken reply before the next intro starts.
          StartCoroutine(nextPicture()); 

      }
	}

	/// <summary>
	/// 喋り終わりから次へ進むまでの処理
	/// </summary>
	 IEnumerator nextPicture()
	{

        yield return new WaitForSeconds(2.8f);

		textBaObj.active = false;

		// This is the second material change in one cycle. For example, playNo 0 becomes 1 on the
		// tap and 2 here.
		changeMaterial();

		StartCoroutine(cameraAction());	

	}

	/// <summary> 同じ画像で配列違い選ぶテスト </summary>
	public void changeMaterial()
	{

		// playNo climbs to 23 and then wraps to 0, so it indexes monsterMat with values 1 through
		// 23 and 0.
		if(playNo < 23)
		{
			playNo++;
		}

		else
		{
			playNo = 0;
		}

		pictureObject.renderer.material = monsterMat[playNo];

	}


	/// <summary>
	/// Homeボタンを押したときの処理
	/// </summary>
	public void butHome()
	{
		// Has to be called on every frame the button is held, because Update clears touchBool each
		// frame.
		threeSecObj2.active = true;

		touchBool = true;
	}


	/// <summary>
	/// ランチャー画面にもどる処理
	/// </summary>
	IEnumerator returnTop()
	{
		playSound (clickAudio,0.5f);
		
		GameObject.Find ("buttonHome").animation.Play ("butHome");
		
		yield return new WaitForSeconds (0.3f);

		Application.LoadLevel ("Title");
	}

	void Update()
	{
		BackKey ();

		// deltaTime grows only across unbroken frames where butHome set touchBool. One frame
		// without it hides the image and resets the timer, so about 3 s of continuous holding is
		// needed.
		if(touchBool == true)
		{
			deltaTime += Time.deltaTime;

			if(deltaTime > 3.0f)
			{
				deltaTime = 0;
				touchBool = false;
				StartCoroutine(returnTop());
			}

			touchBool = false;

		}

		else
		{
			threeSecObj2.active = false;

			deltaTime= 0;
		}
			
	}
	
	/// <summary>
	/// バックキー処理負荷軽減用
	/// </summary>
	public void BackKey()
	{
		if (Input.GetKey(KeyCode.Escape))
		{
			// Loads the scene only on the first frame of a press, and the key must be released
			// before it triggers again.
			if (EnablePushBackKey) Application.LoadLevel ("Title");
			EnablePushBackKey = false;
		} 
		
		else EnablePushBackKey = true ;
	}
}
