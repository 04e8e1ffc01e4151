// The scenes the code loads, built in code: the objects that the scripts find by name, and a blank
// named placeholder for each object, clip, material, sprite and texture that a script's public
// field is given.
extern alias firstpass;
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// Host.Load calls this through Host.sceneBuilder while its loading flag is set, so show, hide,
	/// material and audio lines written during the build are dropped and Awake waits until the
	/// build ends. Every scene gets the systemLanguage object first, and a name that no branch
	/// matches gets only that object.
	/// </summary>
	public static void Build (string scene) {
		new GameObject("systemLanguage").AddComponent<firstpass::SystemLan>();
		if (scene == "Title") title();
		if (scene == "Pbasic") basic();
		if (scene == "Pshape" || scene == "Pmonster") monster(scene == "Pshape");
		if (scene == "Pcollage") collage();
	}

	static void title () {
		// The camera stays at the origin, so Camera.ScreenToWorldPoint maps the screen's middle,
		// 540,960, to world 0,0.
		Camera cam = obj("Main Camera", true).AddComponent<Camera>();
		obj("Flurry", true).AddComponent<flurryInit>();
		obj("GoogleKit", true).AddComponent<googleIABUI>();
		scripTitle t = obj("scripTitle", true).AddComponent<scripTitle>();
		t.i01 = animated("i01", -1.5f, 2);
		t.i02 = animated("i02", 1.5f, 2);
		t.i03 = animated("i03", -1.5f, -1);
		t.i04 = animated("i04", 1.5f, -1);
		t.flashObject = obj("flash", true);
		t.flashSprite = t.flashObject.AddComponent<PackedSprite>();
		t.buyRoot = obj("buyRoot", false);
		t.but02 = obj("but02", false);
		t.but03 = obj("but03", false);
		t.but04 = obj("but04", false);
		// Both buttons hang under buyRoot, which starts hidden, so GameObject.Find cannot see them
		// and Program.shown refuses butBuy and butRestore until buyRoot is shown.
		animated("buttonBuy", 0, -2).transform.parent = t.buyRoot.transform;
		animated("buttonRestore", 0, -3).transform.parent = t.buyRoot.transform;
		t.threeSecObj = obj("threeSecObj", false);
		t.threeSecObj2 = obj("threeSecObj2", false);
		t.iconLock = new GameObject[] { obj("iconLock0", true), obj("iconLock1", true), obj("iconLock2", true), obj("iconLock3", true) };
		t.linkPU = obj("linkPU", false);
		t.conError = obj("conError", false);
		t.bgmObjectDefault = music("bgmDefault");
		// Played during the build, so its audio play line is dropped, but isPlaying is already
		// true when Title's scripts start.
		t.bgmObjectDefault.audio.Play();
		t.bgmObjectShape = music("bgmShape");
		t.bgmObjectMonster = music("bgmMonster");
		t.bgmObjectHide = music("bgmHide");
		t.clickAudio = asset<AudioClip>("click");
		t.playAudio = asset<AudioClip>("play");
		// icon1 to icon7 sit under the hidden linkPU, so the commands link1 to link7 only answer
		// once the link popup shows.
		for (int i = 1; i <= 7; i++) animated("icon" + i, 0, 0).transform.parent = t.linkPU.transform;

		// the tabs: PSG at screen 270,96 and game at 810,96 on the 1080 x 1920 screen
		GameObject psg = tab("PSG", -1.40625f);
		icon tabPSG = psg.AddComponent<icon>();
		game tabGame = tab("game", 1.40625f).AddComponent<game>();
		// Both tabs share the same camera, i01, PlayButton, PSG_active and game_active objects;
		// only the PSG tab gets the no-network notices.
		tabPSG.mainCam = tabGame.mainCam = cam;
		tabPSG.i01 = tabGame.i01 = t.i01;
		tabPSG.PlayButton = tabGame.PlayButton = obj("PlayButton", true);
		tabPSG.PSG_active = tabGame.PSG_active = obj("PSG_active", false);
		tabPSG.game_active = tabGame.game_active = obj("game_active", true);
		tabPSG.no_network_jp = obj("no_network_jp", false);
		tabPSG.no_network_en = obj("no_network_en", false);

		// the art that each language-swap component changes
		sprite("titleLogo").AddComponent<SystemLanTex>().test = asset<Sprite>("titleLogo_en");
		sprite("hukidashi_01").AddComponent<hukidashi_en>().En_hukidashi = asset<Sprite>("hukidashi_en");
		icon_en iconEn = sprite("PSG_icon").AddComponent<icon_en>();
		iconEn.En_icon = asset<Sprite>("PSG_icon_en");
		iconEn.En_nagaoshi = asset<Sprite>("PSG_nagaoshi_en");
		iconEn.nagaoshi = sprite("PSG_nagaoshi");
		nagaoshi_en nagaoshi = sprite("nagaoshi").AddComponent<nagaoshi_en>();
		nagaoshi.Jp_nagaoshi = asset<Sprite>("nagaoshi_jp");
		nagaoshi.En_nagaoshi = asset<Sprite>("nagaoshi_en");
		rendered("background", asset<Material>("background")).AddComponent<SystemLanguageMaterial>().BackGroundMaterial_EN = asset<Material>("background_en");
		rendered("buyBoard", asset<Material>("buyBoard")).AddComponent<SystemLanguageSetting>().BackGroundTexture_EN = asset<Texture>("buyBoard_en");
		// The firstpass alias picks the classes of Assembly-CSharp-firstpass; the unaliased
		// SystemLanTex above is the other assembly's class, with a test field in place of
		// BackGroundTexture_EN.
		rendered("linkBoard", asset<Material>("linkBoard")).AddComponent<firstpass::SystemLanMat>().BackGroundTexture_EN = asset<Material>("linkBoard_en");
		rendered("errorBoard", asset<Material>("errorBoard")).AddComponent<firstpass::SystemLanTex>().BackGroundTexture_EN = asset<Texture>("errorBoard_en");
	}

	static void basic () {
		ScriptBasic s = obj("ScriptBasic", true).AddComponent<ScriptBasic>();
		s.cameraObj = animated("Main Camera", 0, 0);
		s.fingerObj = animated("finger", 0, 0);
		// 24 materials, monster00 to monster23, and the picture starts on monster00.
		s.monsterMat = assets<Material>("monster", 24);
		s.pictureObject = rendered("picture", s.monsterMat[0]);
		s.camera01string = "camera01";
		s.camera02string = "camera02";
		s.textBaObj = obj("textBa", true);
		s.textInaiAObj = obj("textInaiA", true);
		s.textInaiBObj = obj("textInaiB", true);
		s.soundPeeka = asset<AudioClip>("soundPeeka");
		s.soundBoo = asset<AudioClip>("soundBoo");
		s.soundInai = asset<AudioClip>("soundInai");
		s.soundBa = asset<AudioClip>("soundBa");
		s.soundEffect = asset<AudioClip>("soundEffect");
		s.clickAudio = asset<AudioClip>("click");
		s.threeSecObj2 = home();
	}

	static void monster (bool shape) {
		ScriptMonster s = obj("ScriptMonster", true).AddComponent<ScriptMonster>();
		s.shapeScene = shape;
		// Only Pshape gets a PictureRoot; Pmonster's scripts run without one.
		if (shape) animated("PictureRoot", 0, 0);
		s.cameraObj = animated("Main Camera", 0, 0);
		s.fingerObj = animated("finger", 0, 0);
		s.monsterMat = assets<Material>("monster", 20);
		s.pictureObject = rendered("picture", s.monsterMat[0]);
		s.monsterPart = parts(20);
		s.camera01string = "camera01";
		s.camera02string = "camera02";
		s.seAudio = assets<AudioClip>("seAudio", 20);
		s.soundEnglish = assets<AudioClip>("soundEnglish", 20);
		s.soundInai = asset<AudioClip>("soundInai");
		s.soundBa = asset<AudioClip>("soundBa");
		s.soundPeeka = asset<AudioClip>("soundPeeka");
		s.soundBoo = asset<AudioClip>("soundBoo");
		s.clickAudio = asset<AudioClip>("click");
		s.threeSecObj2 = home();
	}

	static void collage () {
		ScriptCollage s = obj("ScriptCollage", true).AddComponent<ScriptCollage>();
		s.cameraObj = animated("Main Camera", 0, 0);
		s.fingerObj = animated("finger", 0, 0);
		s.camera01string = "camera01";
		s.camera02string = "camera02";
		s.collagePart = parts(20);
		// All 20 parts start hidden, and their hide lines fall inside the build, so the output
		// shows only a part's later show.
		foreach (GameObject part in s.collagePart) part.active = false;
		s.seAudio = asset<AudioClip>("seAudio");
		s.soundAnimal = assets<AudioClip>("soundAnimal", 20);
		s.soundAnimal3 = assets<AudioClip>("soundAnimal3_", 20);
		s.soundEnglish = assets<AudioClip>("soundEnglish", 20);
		s.soundInai = asset<AudioClip>("soundInai");
		s.soundInai3 = asset<AudioClip>("soundInai3");
		s.soundPeeka = asset<AudioClip>("soundPeeka");
		s.soundWow = asset<AudioClip>("soundWow");
		s.clickAudio = asset<AudioClip>("click");
		s.threeSecObj2 = home();
	}

	/// <summary>
	/// The constructor registers the object with Host.objects and adds its Transform; an inactive
	/// object is passed over by GameObject.Find, the Update pass and the raycast.
	/// </summary>
	static GameObject obj (string name, bool active) {
		GameObject go = new GameObject(name);
		go.active = active;
		return go;
	}

	static GameObject animated (string name, float x, float y) {
		GameObject go = obj(name, true);
		go.AddComponent<Animation>();
		go.transform.position = new Vector3(x, y, 0);
		return go;
	}

	static GameObject music (string name) {
		GameObject go = obj(name, true);
		go.AddComponent<AudioSource>();
		return go;
	}

	/// <summary>
	/// At 192 pixels per world unit (1920 / 10), the 2.8 x 1 box is 537.6 x 192 pixels. Centred at
	/// x = ±1.40625, y = -4.5, it covers screen x 1.2 to 538.8 for PSG and 541.2 to 1078.8 for
	/// game, and y 0 to 192.
	/// </summary>
	static GameObject tab (string name, float x) {
		GameObject go = obj(name, true);
		go.transform.position = new Vector3(x, -4.5f, 0);
		go.AddComponent<BoxCollider2D>().size = new Vector2(2.8f, 1);
		return go;
	}

	static GameObject sprite (string name) {
		GameObject go = obj(name, true);
		go.AddComponent<SpriteRenderer>().sprite = asset<Sprite>(name);
		return go;
	}

	/// <summary>
	/// The material setter writes the material's name, and that line is dropped while a scene is
	/// loading.
	/// </summary>
	static GameObject rendered (string name, Material material) {
		GameObject go = obj(name, true);
		go.AddComponent<Renderer>().material = material;
		return go;
	}

	/// <summary>
	/// Two-digit names, so parts(20) gives part00 to part19, the names the tests look for.
	/// </summary>
	static GameObject[] parts (int count) {
		GameObject[] part = new GameObject[count];
		for (int i = 0; i < count; i++) part[i] = obj("part" + i.ToString("00"), true);
		return part;
	}

	// the home button and its countdown, in each play scene
	static GameObject home () {
		animated("buttonHome", 0, 0);
		return obj("threeSecObj2", false);
	}

	/// <summary>
	/// A blank object that carries only its name, so each output line that mentions it names the
	/// asset.
	/// </summary>
	static T asset<T> (string name) where T : Object, new() {
		T a = new T();
		a.name = name;
		return a;
	}

	/// <summary>
	/// Same two-digit suffix: assets&lt;Material&gt;("monster", 24) gives monster00 to monster23.
	/// </summary>
	static T[] assets<T> (string name, int count) where T : Object, new() {
		T[] a = new T[count];
		for (int i = 0; i < count; i++) a[i] = asset<T>(name + i.ToString("00"));
		return a;
	}
}
