// C#
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ScriptMonster : MonoBehaviour
{

	public GameObject cameraObj;
	public GameObject fingerObj;
	public GameObject pictureObject;
	
	
	// 20
	public Material[] monsterMat = new Material[20];
	/// <summary>
	/// Indexed by playNo from 0 to 19, and pressBut reveals the part at the current index.
	/// </summary>
	public GameObject[] monsterPart = new GameObject[20];
	
	public string camera01string;
	public string camera02string;
	public bool shapeScene;
	
	public AudioClip[] seAudio = new AudioClip[20];
	public AudioClip[] soundEnglish = new AudioClip[20];
	public AudioClip soundInai;
	public AudioClip soundBa;
	public AudioClip soundPeeka;
	public AudioClip soundBoo;
	public AudioClip clickAudio;
	
	/// <summary>
	/// The current picture index, kept in 0..19 by changeMaterial; each full tap cycle advances it
	/// by two.
	/// </summary>
	private int playNo;
	private bool clickBool;
	private AudioClip audioChoice;
	private string LanguageCountry;
	private bool touchBool;
	private float deltaTime;
	public GameObject threeSecObj2;
	private bool EnablePushBackKey;
	
	// Use this for initialization
	public virtual void Start ()
	{
		playNo = 0;
		deltaTime = 0;
		clickBool = false;
		fingerObj.active = false;
		
		// 20
		// nullException対策
		LanguageCountry = GameObject.Find("systemLanguage").GetComponent<SystemLan>().getSysLan();
		// Hides parts 1, 3, …, 19. Starting at playNo 0, a press moves to 1 and reveals part 1,
		// and nextPicture then moves to 2, so presses always land on odd indices.
		for (int i = 1; i < 20; i += 2) {
			monsterPart[i].active = false;
		}
		
		StartCoroutine(cameraAction());
	}
	
	/// <summary>
	/// Intro for the current picture: camera animation, the first half of the voice after 0.5 s,
	/// and the finger hint after another second. Taps are accepted only after about 1.74 s.
	/// </summary>
	public virtual IEnumerator  cameraAction (){
		cameraObj.animation.Play(camera01string);
		yield return new WaitForSeconds (0.5f);
		
		chooseVoice();
		
		yield return new WaitForSeconds (1);
		fingerObj.active = true;
		fingerObj.animation.Play("finger_appear");
		yield return new WaitForSeconds (0.24f);
		fingerObj.animation.Play("finger");
		clickBool = true;
	}
	
	public virtual void  pressBut (){
		// Clearing clickBool ignores further presses until cameraAction sets it again at the end
		// of the next intro.
		if(clickBool){
			clickBool = false;
			fingerObj.active = false;
			changeMaterial();
			// 20
			monsterPart[playNo].active = true;
			
			if(shapeScene) GameObject.Find ("PictureRoot").animation.Play("bgAnimate");
			
			cameraObj.animation.Play(camera02string);
			
			// chooseVoice already set audioChoice during cameraAction, so this plays the answer
			// half of the same phrase.
			playSound(audioChoice, 0.5f);
			playSound(seAudio[playNo], 0.5f);
			
			StartCoroutine(nextPicture());
		}
	}

	/// <summary>
	/// After 2.8 s it hides the revealed part, steps to the next even picture and restarts the
	/// intro, so the loop runs until the scene changes.
	/// </summary>
	public virtual IEnumerator  nextPicture (){
		yield return new WaitForSeconds (2.8f);
		
		// 20
		monsterPart[playNo].active = false;
		
		if(shapeScene) GameObject.Find ("PictureRoot").animation.Stop();
		
		changeMaterial();
		
		StartCoroutine(cameraAction());
	}
	
	public virtual void changeMaterial(){
		// 20
		if(playNo < 19){
			playNo++;
		}else{
			playNo = 0;
		}
		pictureObject.renderer.material = monsterMat[playNo];
	}
	
	/// <summary>
	/// Shows the countdown object and marks a touch for the current frame only. Update must see
	/// this on every frame for over three seconds before it returns to the title.
	/// </summary>
	public virtual void butHome(){
		threeSecObj2.active = true;
		touchBool = true;
	}
	
	public virtual IEnumerator returnTop (){
		playSound(clickAudio, 0.5f);
		GameObject.Find ("buttonHome").animation.Play("butHome");
		yield return new WaitForSeconds (0.3f);
		Application.LoadLevel("Title");
	}
	
	public virtual void chooseVoice () {
		// Any language other than Japanese gets the English pair of clips.
		if(LanguageCountry != "Japanese") {
			playSound(soundPeeka, 0.5f);
			audioChoice = soundBoo;
		} else {
			playSound(soundInai, 0.5f);
			audioChoice = soundBa;
		}
	}
	
	public virtual void playSound (AudioClip soundClip, float volume) {
		AudioSource.PlayClipAtPoint(soundClip, new Vector3(0, 0, 0), volume);
	}

	// Update is called once per frame
	public virtual void Update ()
	{
		BackKey ();
		// touchBool is cleared every frame, so deltaTime keeps growing only while butHome is
		// called each frame. A single frame without it resets the timer and hides threeSecObj2.
		if(touchBool){
			deltaTime += Time.deltaTime;
			
			if(deltaTime > 3){
				deltaTime = 0;
				touchBool = false;
				StartCoroutine(returnTop());
			}
			touchBool = false;
		}else{
			threeSecObj2.active = false;
			deltaTime = 0;
		}		
	}
	
	public virtual void BackKey ()
	{
		// EnablePushBackKey acts as edge detection. Escape loads Title only after a frame with the
		// key up, so holding it, even from scene start, does not trigger a load.
		if (Input.GetKey (KeyCode.Escape)) {
			if (EnablePushBackKey) {
				Application.LoadLevel	("Title");
			}
			EnablePushBackKey = false;
		} else
			EnablePushBackKey = true;
	}
}
