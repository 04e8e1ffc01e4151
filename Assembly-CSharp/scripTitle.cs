/*
 * Runs a title menu. At start it reads purchase flags from PlayerPrefs, hides the matching lock
 * icons and starts the unlocked icons' idle animations. An icon tap either loads that item's scene
 * or opens a purchase popup. Buy, restore and link buttons act only after being held for over
 * three seconds: Update adds up the hold time, then calls the googleIABUI component or opens the
 * link popup. The handlers share state through popupBool, touchBool, longPush, cPopObject and
 * purchaseNo, setting these fields before Update reads them.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class scripTitle : MonoBehaviour {
    public GameObject i01;
    public GameObject i02;
    public GameObject i03;
    public GameObject i04;
    public GameObject flashObject;
    public PackedSprite flashSprite;
    public GameObject buyRoot;
    public GameObject but02;
    public GameObject but03;
    public GameObject but04;
    public GameObject buyButObj;
    public GameObject threeSecObj;
    public GameObject threeSecObj2;
    /// <summary>
    /// Only indexes 1 to 3 are changed here, hiding the locks of the second to fourth icons.
    /// </summary>
    public GameObject[] iconLock=new GameObject[4];
    public GameObject kinderBut;

    public GameObject linkPU;
    public GameObject conError;
    public GameObject bgmObjectDefault;

    public GameObject bgmObjectHide;
    public GameObject bgmObjectShape;
    public GameObject bgmObjectMonster;
    public AudioClip clickAudio;
    public AudioClip playAudio;

    /// <summary>
    /// Each unlocks its item only when exactly 1; a missing PlayerPrefs key reads as 0 and stays
    /// locked.
    /// </summary>
    int purchase2;
    int purchase3;
    int purchase4;
    /// <summary>
    /// Update counts holds only while this is true.
    /// </summary>
    bool popupBool = false;
    /// <summary>
    /// Set by a button handler and cleared by Update in the same frame, so a hold counts only while
    /// the handler keeps firing every frame.
    /// </summary>
    bool touchBool = false;
    int countTouch = 0;
    /// <summary>
    /// Seconds of the current hold, reset after an action, on release, or when a hold ends.
    /// </summary>
    float deltaTime;

    bool connected = false;
    GameObject cPopObject;
    /// <summary>
    /// Product slot 0 to 2 that pNameFunction turns into a product id when a buy hold completes.
    /// </summary>
    int purchaseNo;
    /// <summary>
    /// 1 selects buy, 2 restore, and any other value, such as the 99 from vellerixBut, opens the
    /// link popup.
    /// </summary>
    int longPush;
		
    bool EnablePushBackKey = false;

    public virtual void Start () {
        deltaTime = 0;
        // Keeps the Flurry object across Application.LoadLevel so flurryEvent still finds it after
        // a scene change.
        DontDestroyOnLoad(GameObject.Find("Flurry"));
        ((googleIABUI) GameObject.Find("GoogleKit").GetComponent(typeof(googleIABUI))).canmakePay();

        // Must run before the two calls below, which read the purchase fields it fills.
        readData();
        checkLockIcon();
        layoutIcon();

    }
		
    public virtual void BackKey()
    {
        // Quitting needs a frame without Escape before the frame that detects it, because a held
        // Escape clears the flag. For example, a key already held when the scene starts does
        // nothing until released and pressed again.
        if (Input.GetKey (KeyCode.Escape)) {
            if (EnablePushBackKey)
                Application.Quit ();
            EnablePushBackKey = false;	
        } else {
            EnablePushBackKey = true;   
        }
    }
		
    public virtual void readData() {
        purchase2 = PlayerPrefs.GetInt("purchase2");
        purchase3 = PlayerPrefs.GetInt("purchase3");
        purchase4 = PlayerPrefs.GetInt("purchase4");
    }

    public virtual void checkLockIcon () {
        if (purchase2 == 1) iconLock[1].active = false;
        if (purchase3 == 1) iconLock[2].active = false;
        if (purchase4 == 1) iconLock[3].active = false;
    }

    public virtual void layoutIcon () {
        i01.animation.Play("selectIcon_idle");
        if (purchase2 == 1) {
            Debug.Log("---------------i02.animation.PlayselectIcon_idle");
            i02.animation.Play("selectIcon_idle");
        }
        if (purchase3 == 1) i03.animation.Play("selectIcon_idle");
        if (purchase4 == 1) i04.animation.Play("selectIcon_idle");
    }


    public virtual void select01() {
        // Passes purchased 1, so the basic item always loads its scene and never opens a popup.
        StartCoroutine_Auto(playSelect(i01,"Pbasic",1,0));
    }

    public virtual void select02() {
        Debug.Log("------------------------------select02");
        // Sets the popup to show if the item is locked. select02 to select04 pass slots 0, 1 and
        // 2, so a buy from select04's popup requests p02_hide.
        cPopObject = but02;
        StartCoroutine_Auto(playSelect(i02,"Pshape",purchase2,0));
    }

    public virtual void select03() {
        cPopObject = but03;
        StartCoroutine_Auto(playSelect(i03,"Pmonster",purchase3,1));
    }

    public virtual void select04() {
        cPopObject = but04;
        StartCoroutine_Auto(playSelect(i04,"Pcollage",purchase4,2));
    }

    public virtual void butBuy() {
        Debug.Log("------------------butBuy");
        threeSecObj.active = true;
        // Places the hold indicator 1.4 units above the buy button.
        threeSecObj.transform.position = GameObject.Find("buttonBuy").transform.position;
        Vector3 tempPos = threeSecObj.transform.position;
        tempPos.y += 1.4f;
        threeSecObj.transform.position = tempPos;

        // Counts only if called again each frame; see Update.
        touchBool = true;
        longPush=1;
    }

    public virtual void butRestore() {
        threeSecObj.active = true;
        threeSecObj.transform.position = GameObject.Find("buttonRestore").transform.position;
        Vector3 tempPos = threeSecObj.transform.position;
        tempPos.y += 1.2f;
        threeSecObj.transform.position = tempPos;
        touchBool = true;
        longPush = 2;
    }

    /// <summary>
    /// Maps slot 0 to shape, 1 to monster and 2 to hide; any other slot gives null.
    /// </summary>
    public virtual string pNameFunction(int pN){
        switch(pN){
            case 0:
            return "p02_shape";
                
            case 1:
            return "p02_monster";
                
            case 2:
            return "p02_hide";
                
            default:
            return null;
        }
    }


    public virtual void Update () {
	    BackKey ();
	    if (popupBool) {

            // At 60 frames per second the handler must fire on about 181 frames in a row before
            // deltaTime passes 3. A single frame without it falls into the else branch, which
            // zeroes the timer and hides both indicators.
            if (touchBool) {
                deltaTime += Time.deltaTime;

                if (deltaTime > 3) {
                    threeSecObj.active = false;

                    // Buy and restore first close the popup through pressBut. They then contact
                    // googleIABUI only if the device reports reachability, and otherwise show the
                    // connection error.
                    if (longPush == 1) {
                        Debug.Log("*************BUY ITEM******************");
                        pressBut();
                        connected = checkConnection();
                        if(connected){
                            string productName = pNameFunction(purchaseNo);
                            Debug.Log(productName);
                            ((googleIABUI) GameObject.Find("GoogleKit").GetComponent(typeof(googleIABUI))).buyItem(productName);
                        }else{
                            conError.active = true;
                        }
                        playSound(clickAudio);      
                        deltaTime = 0;
                    }else if(longPush==2){
                        Debug.Log("*************RESTORE ITEM******************");
                        pressBut();
                        connected = checkConnection();
                        if(connected){
                            ((googleIABUI) GameObject.Find("GoogleKit").GetComponent(typeof(googleIABUI))).confirmItem();
                        }else{
                            conError.active = true;
                        }
                        playSound(clickAudio);
                        deltaTime = 0;
                    }else{
                        // Any other longPush opens the link popup. icon7 is destroyed unless the
                        // system language reports Japanese.
                        threeSecObj2.active = false;
                        linkPU.active = true;
                        flurryEvent("bannerOpen");
                        playSound(clickAudio);

                        string lang = Application.systemLanguage.ToString();
                        if (lang != "Japanese")
                            Destroy(GameObject.Find("icon7"));

                        deltaTime = 0;
                    }
                }
                // Cleared every frame, so the next frame counts only if a button handler sets it
                // again.
                touchBool = false;
            }
            else {
                threeSecObj.active = false;
                threeSecObj2.active = false;
                deltaTime = 0;
            }

        }


    }

    public virtual IEnumerator playSelect (GameObject iObject,string nameScene,int purchased,int pNo) {

        // Stored before branching so a later buy hold knows which product to request.
        purchaseNo = pNo;

        if (purchased == 1) {
            playSound(playAudio);
            flurryEvent(nameScene);
			
            // The flash moves to the icon's x and then its y, keeping its own z.
            Vector3 tempPos = flashObject.transform.position;
            tempPos.x = iObject.transform.position.x;
            flashObject.transform.position = tempPos;
			
            Vector3 tempPosY = flashObject.transform.position;
            tempPosY.y = iObject.transform.position.y;
            flashObject.transform.position = tempPosY;
			
            flashSprite.PlayAnim("flash");
            iObject.animation.Play("selectIcon_play");
			
            // The 1.2 second wait lets the flash and icon animation play before the new scene
            // replaces this one.
            yield return new WaitForSeconds(1.2f);
            Application.LoadLevel(nameScene);

        } else {
            iObject.animation.Play("selectIcon_push");
            playSound(clickAudio);
            yield return new WaitForSeconds(0.2f);

            // Switches to the item's theme music while its popup is open.
            changeBgm(pNo);

            flurryEvent("pUp_" + nameScene);

            // Saves the slot under tempPurchase; nothing in this class reads it back.
            PlayerPrefs.SetInt("tempPurchase",pNo);
            cPopObject.active = true;
            popupBool = true;
            buyRoot.active = true;
            // When offline, the popup opens, then closes after 0.2 seconds and the error panel
            // appears instead.
            connected = checkConnection();
            if(connected){
                // nothing to do.
            }else{
                yield return new WaitForSeconds(0.2f);
                pressBut();
                conError.active = true;
            }
        }
    }

    public virtual void changeBgm(int pNo){
        // Slots 0 to 2 swap the default track for a theme. Any other value, such as the 99 from
        // pressBut, stops all themes and restarts the default.
        switch(pNo){
            case 0:
            bgmObjectDefault.audio.Stop();
            bgmObjectShape.audio.Play();
            break;

            case 1:
            bgmObjectDefault.audio.Stop();
            bgmObjectMonster.audio.Play();
            break;

            case 2:
            bgmObjectDefault.audio.Stop();
            bgmObjectHide.audio.Play();
            break;

            default:
            bgmObjectShape.audio.Stop();
            bgmObjectMonster.audio.Stop();
            bgmObjectHide.audio.Stop();
            bgmObjectDefault.audio.Play();
            break;
        }
    }

    /// <summary>
    /// Clearing popupBool stops Update from counting holds until a popup opens again or vellerixBut
    /// runs.
    /// </summary>
    public virtual void pressBut () {
        cPopObject.active = false;
        buyRoot.active = false;
        popupBool = false;
        changeBgm(99);
    }

    public virtual bool checkConnection(){
        bool nowConnect = false;
        // Only the reported reachability is checked, so any state other than NotReachable counts
        // as connected.
        if (Application.internetReachability != NetworkReachability.NotReachable) {
            Debug.Log ("confirmed internet connection");
            nowConnect = true;
        } else {
            Debug.Log ("no internet connection");
            nowConnect = false;
        }
        return nowConnect;
    }

    public virtual void vellerixBut() {
        // Sets popupBool itself, so the link hold works without a purchase popup open; 99 sends
        // Update to its link branch.
        longPush = 99;
        popupBool = true;
        touchBool = true;
        threeSecObj2.active = true;
    }
		
    public virtual void linkClose() {
        linkPU.active = false;
    }
		
    public virtual void errorClose() {
        conError.active = false;
    }

    public virtual void playSound(AudioClip soundClip) {
        // Plays the clip from a fixed point, independent of this object's position.
        AudioSource.PlayClipAtPoint(soundClip, new Vector3(5, 1, 2));
    }
    public virtual void link1() {
        StartCoroutine_Auto(linkAction(GameObject.Find("icon1"),jumpURL(1),"linkBox")); 
    }

    public virtual void link2() {
        StartCoroutine_Auto(linkAction(GameObject.Find("icon2"),jumpURL(2),"linkJewel")); 
    }

    public virtual void link3() {
        StartCoroutine_Auto(linkAction(GameObject.Find("icon3"),jumpURL(3),"linkDoko")); 
    }

    public virtual void link4() {
        StartCoroutine_Auto(linkAction(GameObject.Find("icon4"),jumpURL(4),"linkNumber")); 
    }

    public virtual void link5() {
        StartCoroutine_Auto(linkAction(GameObject.Find("icon5"),jumpURL(5),"linkAnimal")); 
    }

    public virtual void link6() {
        StartCoroutine_Auto(linkAction(GameObject.Find("icon6"),jumpURL(6),"linkSumo")); 
    }

    public virtual void link7() {
        StartCoroutine_Auto(linkAction(GameObject.Find("icon7"),jumpURL(7),"linkNinja")); 
    }

    public virtual IEnumerator linkAction(GameObject targetObj,string jumpURL,string eventName) {
        playSound(clickAudio);
        targetObj.animation.Play("selectIcon_push");
        flurryEvent(eventName);
        // The 0.3 second wait lets the push animation and sound start before the page opens.
        yield return new WaitForSeconds(0.3f);
        Application.OpenURL(jumpURL);
    }

    public virtual string jumpURL(int iconNo) {
        // Icons 1 to 7 map to store pages; other numbers give null.
        switch(iconNo){
            case 1:
                return "https://play.google.com/store/apps/details?id=com.Vellerix.box2";
			
            case 2:
                return "https://play.google.com/store/apps/details?id=com.vellerix.jewel";
			
            case 3:
                return "https://play.google.com/store/apps/details?id=com.Solvotor.dokokana";
			
            case 4:
                return "https://play.google.com/store/apps/details?id=com.vellerix.number";
			
            case 5:
                return "https://play.google.com/store/apps/details?id=com.vellerix.animalMatch";
			
            case 6:
                return "https://play.google.com/store/apps/details?id=com.vellerix.sumo";
			
            case 7:
                return "https://play.google.com/store/apps/details?id=com.solvotor.99";
			
            default:
            return null;
        }
			
    }

    public virtual void flurryEvent(string n) {
        // Looks up the Flurry object on every call; Start keeps it alive across scene loads.
        flurryInit flurryScript = ((flurryInit) GameObject.Find("Flurry").GetComponent(typeof(flurryInit)));
        flurryScript.logEvent(n);
    }
}
