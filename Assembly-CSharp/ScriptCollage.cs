/*
 * Cycles through collage part objects, each with a matching spoken caption. cameraAction shows the
 * current part, plays an intro voice and picks a caption clip, then shows the finger hint and
 * allows a tap. A tap plays that caption and a sound effect and advances to the next part.
 * nextPicture plays an exclamation, advances once more and restarts cameraAction. The Home-hold
 * timer and Escape handling in Update mirror the basic character scene and return to Title.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// コラボ写真のメインスクリプト
///</summary>
[System.Serializable]
public class ScriptCollage : MonoBehaviour
{
	/// <summary> 基本キャラクターのカメラオブジェクト</summary>
	public GameObject cameraObj;

	/// <summary> 基本キャラクターのfingerオブジェクト</summary>
	public GameObject fingerObj;

	/// <summary> 基本キャラクターのカメラアニメーションの名前 </summary>
	public string camera01string;

	///<summary>基本キャラクターのカメラアニメーションの名前 </summary>
	public string camera02string;

	/// <summary> コラボ写真のパーツ画像の配列 </summary>
	public GameObject[] collagePart = new GameObject[20];

	/// <summary> コラボ写真が切り替わるときのSE </summary>
	public AudioClip seAudio;

	/// <summary> animal:=動物:「みて！〇〇だよ！」の配列 </summary>
	public AudioClip[] soundAnimal = new AudioClip[20];

	/// <summary> animal3:=動物3:「〇〇だよ！」の配列 </summary>
	public AudioClip[] soundAnimal3 = new AudioClip[20];

	/// <summary> English:=英語:「Look！〇〇！」の配列 </summary>
	public AudioClip[] soundEnglish = new AudioClip[20];

	/// <summary> 選択肢（インアイ）</summary>
	public AudioClip soundInai;

	/// <summary> 選択肢（うなぎ）</summary>
	public AudioClip soundInai3;
	
	/// <summary> Peeka：「ぺーか！」 </summary>
	public AudioClip soundPeeka;

	/// <summary> Wow！ : 「わおー！」 </summary>
	public AudioClip soundWow;

	/// <summary> クリック音声 </summary>
	public AudioClip clickAudio;


	//プライベートフィールド
	///<summary>基本キャラクターモンスターの画像切り替え処理用</summary>
	 int playNo;
	/// <summary> 舌の乗ったクリック判定</summary>
	bool clickBool;
	/// <summary> choiceVoiceの音声格納用変数</summary>
	AudioClip audioChoice;

	/// <summary> Androidの言語の取得</summary>
	string LanguageCountry;

	/// <summary> タッチのbool</summary>
	bool touchBool;

	/// <summary> タッチの経過時間</summary>
	float deltaTime;

	/// <summary> 3秒経過の画像</summary>
	public GameObject threeSecObj2;
	/// <summary>
	/// Starts false, so Escape must be released once before a press loads Title.
	/// </summary>
	bool EnablePushBackKey;

	//メソッド
	 void Start()
	{
		//初期化
		playNo = 0;

		deltaTime = 0;

		clickBool = false;

		fingerObj.active = false;

		LanguageCountry = GameObject.Find("systemLanguage").GetComponent<SystemLan>().getSysLan();

		StartCoroutine(cameraAction());
	}
	
	/// <summary>
	/// カメラの動き＋指紋表示アニメと音声の流れ
	/// </summary>

	 IEnumerator cameraAction()
	{
		// The part at the current playNo is turned on before the camera moves.
		collagePart[playNo].active = true;

		cameraObj.animation.Play(camera01string);
		// Must come before any tap, since it fills audioChoice, which pressBut plays.
		chooseVoice();

		yield return new WaitForSeconds(1.5f);

		fingerObj.active = true;
		fingerObj.animation.Play("finger_appear");
		
		yield return new WaitForSeconds(0.24f);
		fingerObj.animation.Play("finger");

		// Taps count only from this point until pressBut clears the flag.
		clickBool = true;

	}
	
	/// <summary> 画像がタップされた時の処理 </summary>
	public void pressBut()
	{
		if(clickBool)
		{

          GameObject.Find("Flurry").GetComponent<flurryInit>().logEvent("clickAll");
          GameObject.Find("Flurry").GetComponent<flurryInit>().logEvent("clickCollage");

            clickBool = false;

          fingerObj.active = false;
        
          playSound(audioChoice, 1.0f);
          playSound(seAudio, 0.5f);

          cameraObj.animation.Play(camera02string);

          // This advance makes the shown part match the caption. With playNo 0, chooseVoice picked
          // index 1, and this call shows part 1.
          changeImage();

          StartCoroutine(nextPicture());
		}
	}

	/// <summary>
	/// 機種での言語判定からの音声選択
	/// </summary>
	 void chooseVoice()
	{

		if(LanguageCountry != "Japanese")
		{
			playSound(soundPeeka,0.5f);
			// The index is playNo + 1, the part that the next changeImage will reveal.
			audioChoice = soundEnglish[playNo + 1];
		}

		else
		{
			// The int overload of Random.Range excludes its upper bound, so this yields 0 or 1 and
			// each Japanese voice set is chosen about half the time.
			int voiceType = UnityEngine.Random.Range(0, 2);

			if(voiceType == 0)
			{
				playSound(soundInai,0.5f);
				audioChoice = soundAnimal[playNo + 1];
			}

			else
			{
				playSound(soundInai3,0.5f);
				audioChoice = soundAnimal3[playNo + 1];
			}
		}
	}

	/// <summary> 喋り終わりから次へ進むまでの処理 </summary>
	 IEnumerator nextPicture()
	{
		yield return new WaitForSeconds(0.5f);

		playSound(soundWow,0.5f);
		
		yield return new WaitForSeconds(3.5f);

		// This is the second advance per cycle, so cameraAction resumes on an even index. For
		// example, 1 becomes 2, and the caption then comes from index 3.
		changeImage();

		StartCoroutine(cameraAction());	

	}

	/// <summary> 画像切り替え用の関数 </summary>
	public void changeImage()
	{
		// The outgoing part is hidden before playNo changes, so only one part stays active.
		collagePart[playNo].active = false;

		// playNo runs 0 through 19 and then wraps to 0.
		if(playNo < 19)
		{
			playNo++;
		}

		else
		{
			playNo = 0;
		}

		collagePart[playNo].active = true;

	}


	/// <summary> Homeボタンを押したときの処理 </summary>
	public void butHome()
	{

		threeSecObj2.active = true;

		touchBool = true;

	}


	/// <summary> ランチャー画面にもどる処理 </summary>
	IEnumerator returnTop()
	{
		playSound (clickAudio,0.5f);
		
		GameObject.Find ("buttonHome").animation.Play ("butHome");
		
		yield return new WaitForSeconds (0.3f);
		
		Application.LoadLevel ("Title");
	}

    /// <summary>
    /// 選択した音声を再生する 	
    /// </summary>
    /// <param name="soundClip">サウンドクリップ</param>
	/// <param name="volume">ボリューム</param>
	public void playSound(AudioClip soundClip, float volume)
    {
        AudioSource.PlayClipAtPoint(soundClip, new Vector3(0, 0, 0), volume);
    }

	 void Update()
	{
		BackKey ();

		// touchBool is cleared each frame, so only an unbroken run of butHome calls lasting over 3
		// s starts returnTop.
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
			// This runs on any frame without a Home touch, hiding the countdown image and
			// resetting the timer.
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
			// Triggers once per press of the key rather than every frame it is held.
			if (EnablePushBackKey) Application.LoadLevel ("Title");
			EnablePushBackKey = false;
		} 
		
		else EnablePushBackKey = true ;
	}
}
