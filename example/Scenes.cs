// The scenes the game's scripts expect, built as Unity would load them: Home (menu), Loading and Ingame.
// Objects carry the names the scripts test, public fields are set as the inspector would set them, and
// what is missing from the scene (art, models) is a blank placeholder.
using UnityEngine;
using UnityEngine.UI;
using static Build;

public static class Scenes
{
	/// <summary>
	/// Maps each scene name to the method that builds its objects; Game's constructor asks Host for
	/// Home by this name.
	/// </summary>
	public static void Register()
	{
		Host.RegisterScene("Home", Home);
		// Loading consists of a single object carrying the Loading component.
		Host.RegisterScene("Loading", () => new GameObject("Loading").AddComponent<Loading>());
		Host.RegisterScene("Ingame", Ingame);
	}

	private static void Home()
	{
		// The services object is a bare object set by hand, so Wire leaves the field alone,
		// because Wire fills only fields that are still empty.
		Manager manager = new GameObject("Manager").AddComponent<Manager>();
		manager.gameServicesManager = new GameObject("GameServicesManager");
		manager.naviguer = Manager.uiNavigation.UIQuitterToHome;

		GameObject canvas = UI("Canvas", null);
		Menu menu = canvas.AddComponent<Menu>();
		// The Button and the label must exist before Add runs. Adding GestionFenetres also adds
		// UIGestion, and that component takes positionButton and modeButton from what the object
		// holds at that moment.
		GameObject controller = UI("UIGestion", canvas, typeof(Button));
		Label(controller, "UIGestionLabel");
		Add<GestionFenetres>(controller);

		GameObject home = UI("HOME", canvas);
		GameObject homeButtons = Anim("HomeButtons", home);
		// A call with no "Object/" part runs on the button itself. Listen then adds the named
		// component (UIGestion, GestionFenetres) to that button at build time, so each button gets
		// its own copies.
		TextButton(homeButtons, "PlayButton", null, null, "UIGestion.soundNextScreenClicked", "GestionFenetres.clickOnPlay");
		// BtnSetting is the object that gets SkinAnim. Other buttons reach it later as
		// "BtnSetting/SkinAnim…", which Find resolves by name only when the click happens.
		Icon(homeButtons, "BtnSetting", "UIGestion.soundNextScreenClicked", "SkinAnim.settingsClicked", "GestionFenetres.clickOnParametre");
		menu.amazon_MoreGames = TextButton(homeButtons, "MoreGamesButton", null, null, "UIGestion.clickOnMoreGames");
		GameObject homeIcons = Anim("HomeIcons", home);
		// This is made with Button rather than Icon, so it calls IconClickedGC instead of
		// IconClicked. The black colour that Icon would give is set on the next line.
		menu.GCAndroid = Button(homeIcons, "BtnGameCenter", null, null, "UIGestion.IconClickedGC", "GestionFenetres.clickOnGameCenter");
		menu.GCAndroid.GetComponent<Image>().color = Color.black;
		menu.GCIos = Button(homeIcons, "BtnGameCenteriOS", null, null, "UIGestion.clickOnGCIos");
		// An inactive object fails Game.Shown, so it can be neither printed nor tapped.
		menu.GCIos.SetActive(false);
		Icon(homeIcons, "ShareButton", "UIGestion.clickOnShare");
		Icon(homeIcons, "FacebookButton", "UIGestion.clickOnFaceBook");
		menu.amazon_News = Icon(homeIcons, "NewsLetterButton", "UIGestion.clickOnNewsLetter");
		menu.amazon_AOTD = Icon(homeIcons, "AppOfTheDayButton", "UIGestion.clickOnAppOfTheDay");

		GameObject mode = UI("MODE", canvas);
		// Each button sits in its own GEAnim panel. Game.Shown hides everything under a GEAnim
		// whose isIn is false, so the panel's state decides what can be tapped.
		TextButton(Anim("ModePalier", mode), "ArcadeButton", null, "ARCADE", "UIGestion.soundNextScreenClicked", "GestionFenetres.clickOnPalier");
		TextButton(Anim("ModeDefi", mode), "ChallengeButton", null, "CHALLENGE", "UIGestion.soundNextScreenClicked", "GestionFenetres.clickOnDefi");
		TextButton(Anim("ModeFree", mode), "FreeButton", null, "FREE", "UIGestion.soundNextScreenClicked", "GestionFenetres.clickOnFree");
		GameObject modeBack = Anim("ModeBack", mode);
		TextButton(modeBack, "BackHomeButton", null, "BACK", "UIGestion.soundBackClicked", "GestionFenetres.clickOnHome");
		// The three difficulty buttons call the same method and differ only in their names and
		// explicit label names.
		TextButton(modeBack, "FacileButton", "FacileText", "Facile", "UIGestion.soundMenuClicked", "UIGestion.changerDifficulte");
		TextButton(modeBack, "NormalButton", "NormalText", "Normal", "UIGestion.soundMenuClicked", "UIGestion.changerDifficulte");
		TextButton(modeBack, "DifficileButton", "DifficileText", "Difficile", "UIGestion.soundMenuClicked", "UIGestion.changerDifficulte");
		Gifts(mode, "MODECad1", "MODECad2", "ModeMSTRv1", "MODEv1", "ModeNotEnough", "ModeMSTRv2", "MODEv2");
		// The screen stays inactive until a script activates it; its objects already exist for
		// Wire to use.
		mode.SetActive(false);

		GameObject para = UI("PARA", canvas);
		GameObject settings = Anim("ParaButtons", para);
		Say(settings, "SettingsText");
		Toggle(settings, "MusicButton", "TextMusic", "CheckMusic", "GestionFenetres.clickOnMusic");
		Toggle(settings, "SonButton", "TextSon", "CheckSon", "GestionFenetres.clickOnSon");
		TextButton(settings, "PrivacyPolicyButton", null, null, "UIGestion.clickOnPrivacyPolicy");
		// Here "BtnSetting/" makes the SkinAnim call run on the home screen's settings icon, not
		// on this button.
		TextButton(settings, "BackButton", null, null, "UIGestion.soundBackClicked", "BtnSetting/SkinAnim.backClicked", "GestionFenetres.clickOnHome");
		// The arrow names differ from those of Ingame's carousel (flecheGIngame, flecheDIngame).
		Carousel(Anim("accompagneSkin", para), "flecheGMenu", "flecheDMenu");
		Gifts(para, "PARACad1", "PARACad2", "SetMSTRv1", "PARAv1", "ParaNotEnough", "SetMSTRv2", "PARAv2");
		para.SetActive(false);

		GameObject quit = UI("QUIT", canvas);
		GameObject quitButtons = Anim("QuitButtons", quit);
		Say(quitButtons, "TextQUITTER");
		TextButton(quitButtons, "OuiButton", null, null, "UIGestion.soundMenuClicked", "GestionFenetres.clickOnQuit");
		TextButton(quitButtons, "NonButton", null, null, "UIGestion.soundBackClicked", "GestionFenetres.clickOnHome");
		menu.amazon_OtherGames = TextButton(quitButtons, "OtherGamesButton", null, null, "UIGestion.clickOnOtherGames");
		menu.amazon_ReplaceOtherGames = UI("ReplaceOtherGames", quitButtons);
		menu.amazon_ReplaceOtherGames.SetActive(false);
		quit.SetActive(false);

		UI("arrierePlan", canvas).SetActive(false);
		GameObject services = UI("gameCenterPopUp", canvas);
		// The "down:" and "up:" calls go into Build.down and Build.up, not into onClick.
		// Game.Press invokes the down list, and Release invokes the up list and then onClick if
		// the button is still shown.
		Button(services, "Connection", null, null, "down:UIGestion.onlyTextClicked1", "up:UIGestion.onlyTextClicked2", "UIGestion.clickOnGCConnection");
		Button(services, "leaderBoard", null, "LEADERBOARDS", "UIGestion.clickOnLeaderBoard");
		Button(services, "achievement", null, "ACHIEVEMENTS", "UIGestion.clickOnAchievement");
		Button(services, "CloseGCButton", null, "X", "UIGestion.soundBackClicked", "GestionFenetres.clickOnGCQuit");
		// A zero scale hides the pop-up from Game.Shown while the object stays active, unlike
		// SetActive(false).
		services.transform.localScale = Vector3.zero;
		GameObject rate = UI("ask4RatePopUp", canvas);
		Say(rate, "Description");
		Button(rate, "RateButton", null, "RATE", "UIGestion.clickOnRate", "GestionFenetres.clickOnQuitAsk4Rate");
		Button(rate, "CloseRateButton", null, "X", "GestionFenetres.clickOnQuitAsk4Rate");
		// Button gives its label no UIText, so the "DontAskAgain" label gets one on the next line.
		GameObject ask = Button(rate, "AskAgain", "DontAskAgain", null, "UIGestion.clickOnAskAgain");
		ask.GetComponentInChildren<Text>().gameObject.AddComponent<UIText>().positionText = ask.GetComponentInChildren<Text>();
		Button(rate, "coche", null, "✓", "UIGestion.clickOnAskAgain").SetActive(false);
		rate.transform.localScale = Vector3.zero;
		Video(canvas);
		// "BtnSetting" names the object whose SkinAnim the OK button calls when the gift animation
		// ends.
		menu.sombre = GiftOverlay(canvas, "BtnSetting");
		// The chooser's balls wait at this point; Ingame uses the same point but at height 0.42.
		Skins(new Vector3(503.98f, 0.9f, -126f));
		// Wire must run last. It fills each empty field with the object of the field's name, and
		// an object that did not exist yet would be replaced by a fresh placeholder under the
		// component's object. Wire also records the resting colours only after the black icons are
		// set, so Screen reports only later changes.
		Wire();
	}

	private static void Ingame()
	{
		GameObject canvas = UI("Canvas", null);
		CanvasInGame hud = canvas.AddComponent<CanvasInGame>();

		// The ball that scores, and two more under the same parent.
		hud.Spheres = Thing("Spheres", null, Vector3.zero);
		// Game.Screen finds the scoring ball by the name GestionScore and prints its pixel
		// position and skin.
		GameObject ball = Ball("GestionScore", hud.Spheres, 0f);
		ball.AddComponent<Score>();
		ball.AddComponent<LightAnim>();
		Ball("Ball2", hud.Spheres, -5f);
		Ball("Ball3", hud.Spheres, 5f);
		// Only the basketball skin starts active. Screen names the last active child of the ball
		// as its skin.
		foreach (string skin in new[] { "skinBasketBall", "skinBaseBall", "skinBowlingBall", "skinPoolBall", "skinGolfBall", "skinFootBall", "skinTennisBall", "skinVolleyBall" })
			Thing(skin, ball, ball.transform.position).SetActive(skin == "skinBasketBall");
		// Every BallMovement, including the one on the scoring ball itself, points at the scoring
		// ball.
		foreach (BallMovement m in hud.Spheres.GetComponentsInChildren<BallMovement>())
			m.BasketBall = ball;

		// The next-level pop-up, its button and its text, all named PalierSuivant.
		GameObject popup = UI("PalierSuivant", canvas);
		// The pop-up, its button and the button's label all carry the name PalierSuivant. A lookup
		// by that name returns whichever comes first in Host.Objects.
		GameObject next = Button(popup, "PalierSuivant", "PalierSuivant", null);
		Apparition apparition = next.AddComponent<Apparition>();
		// These are set by hand because Wire, looking up by name, could pick another of the three
		// PalierSuivant objects.
		apparition.pause = popup.GetComponent<RectTransform>();
		apparition.BtnPause = next.GetComponent<Button>();
		next.AddComponent<LightAnim>();
		// No calls were given, so UIGestion is added here. Need then sets its positionButton and
		// its modeButton, the label made just above.
		Add<UIGestion>(next);
		// Child 0 is the label that Button made.
		next.transform.GetChild(0).gameObject.AddComponent<UIText>().positionText = next.GetComponentInChildren<Text>();
		Label(popup, "objectifText");
		Label(popup, "WP");

		GameObject palier = UI("PALIER", canvas);
		Say(palier, "Timer");
		Say(palier, "Palier");
		Label(palier, "ScorePalier");
		Say(UI("CadreJ1", palier), "Scorej1");
		Say(UI("CadreJ2", palier), "Scorej2");
		GameObject defi = UI("DEFI", canvas);
		// Three objects are named Timer (PALIER, DEFI, TRAIN). This field is set explicitly to
		// DEFI's one, so Wire does not fill it by name.
		hud.TimerDefi = Say(defi, "Timer");
		Label(defi, "ScoreDefi");
		Say(defi, "DefiValue");
		Say(defi, "Restant");
		UI("rebond", defi);
		UI("sansFaute", defi);
		UI("score", defi);
		GameObject train = UI("TRAIN", canvas);
		Say(train, "Timer");
		Label(train, "RapportST");
		Label(canvas, "comboText");
		UI("training", canvas);
		// The object named Pause, which is distinct from PAUSE because names compare exactly, gets
		// SkinAnim. The "Pause/" calls below reach it through this.
		hud.pauseButton = Button(canvas, "Pause", null, "II", "UIGestion.pauseResume", "SkinAnim.settingsClicked");
		UI("BackGround", canvas).SetActive(false);

		GameObject pause = UI("PAUSE", canvas);
		GameObject panel = Anim("PausePanel", pause);
		Say(panel, "PauseText");
		TextButton(panel, "Resume", null, "RESUME", "UIGestion.soundBackClicked", "UIGestion.pauseResume", "Pause/SkinAnim.backClicked");
		TextButton(panel, "Home", null, "HOME", "UIGestion.pauseHome");
		TextButton(panel, "Retry", null, "RETRY", "UIGestion.pauseRetry");
		Toggle(panel, "MusicButton", "TextMusic", "CheckMusic", "UIGestion.clickOnMusicInGame");
		Toggle(panel, "SonButton", "TextSon", "CheckSon", "UIGestion.clickOnSonInGame");
		Carousel(Anim("accompagneSkin", pause), "flecheGIngame", "flecheDIngame");
		pause.SetActive(false);

		GameObject goodJob = UI("GJOB", canvas);
		GameObject results = Anim("GJResults", goodJob);
		Say(results, "GoodJob");
		foreach (string text in new[] { "GJScoreText", "GJHighScoreText", "GJPanierText", "GJPieceText" })
			Label(results, text);
		TextButton(results, "HomefromGJ", null, "HOME", "UIGestion.pauseHome");
		TextButton(results, "Retry", null, "RETRY", "UIGestion.pauseRetry");
		// notEnough and enough are set directly because their names are GJCad1 and GJCad2, not the
		// field names.
		hud.notEnough = UI("GJCad1", goodJob);
		GameObject notEnough = Anim("GJCad1Content", hud.notEnough);
		Label(notEnough, "GJSTRv1");
		Label(notEnough, "GJv1");
		Button(notEnough, "VideoButton", null, "+30", "GestionFenetres.clickOnPopUpVideo");
		hud.enough = UI("GJCad2", goodJob);
		GameObject enough = Anim("GJCad2Content", hud.enough);
		Label(enough, "GJSTRv2");
		Label(enough, "GJv2");
		Button(enough, "gift", null, null, "UIGestion.soundCadeauEnough", "Pause/SkinAnim.cadeauFirst", "GestionFenetres.clickOnCadeau");
		goodJob.SetActive(false);

		UI("arrierePlan", canvas).SetActive(false);
		Video(canvas);
		hud.sombre = GiftOverlay(canvas, "Pause");
		Skins(new Vector3(503.98f, 0.42f, -126f));
		// Screen counts the enabled renderers under lumiereAllumee out of 19. All start off here,
		// while the unlit row starts all on.
		Lights("lumiereAllumee", false);
		Lights("lumiereEteinte", true);
		Thing("filetw1", null, Vector3.zero, typeof(Animator));
		Thing("filetw2", null, Vector3.zero, typeof(Animator));

		// The camera, basket, walls and Court come after the ball, because Court needs the ball's
		// Rigidbody.
		Court(ball);
		UI("ChangeSettings", canvas, typeof(Button));
		Label(Find("ChangeSettings"), "ChangeSettingsLabel");
		// This follows the same order as Home's controller: Button, then label, then
		// GestionFenetres, so Need finds both.
		Add<GestionFenetres>(Find("ChangeSettings"));
		// Screen reads mainTutoriel's offsetMax.y as the tutorial hint's position.
		UI("Tutoriel", canvas).AddComponent<TutorielAnimation>();
		UI("mainTutoriel", canvas);
		Wire();
	}

	/// <summary>The two gift panels of a menu screen: not enough coins (and a video), and a gift.</summary>
	private static void Gifts(GameObject screen, string cad1, string cad2, string money1, string counter1, string notEnough, string money2, string counter2)
	{
		GameObject poor = Anim(cad1 + "Content", UI(cad1, screen));
		Label(poor, money1);
		Label(poor, counter1);
		UI(notEnough, poor);
		Button(poor, "VideoButton", null, "+30", "UIGestion.soundMenuClicked", "GestionFenetres.clickOnPopUpVideo");
		GameObject rich = Anim(cad2 + "Content", UI(cad2, screen));
		Label(rich, money2);
		Label(rich, counter2);
		// On the menu screens the gift's SkinAnim call goes to BtnSetting; Ingame's gift uses
		// Pause instead.
		GameObject gift = Button(rich, "gift", null, null, "UIGestion.soundCadeauEnough", "BtnSetting/SkinAnim.cadeauFirst", "GestionFenetres.clickOnCadeau");
		// The ray and icon fields are set by hand to children of the gift.
		CadeauAnim shine = gift.AddComponent<CadeauAnim>();
		shine.rayon = UI("rayon", gift);
		shine.cadeau = UI("giftIcon", gift);
	}

	/// <summary>A settings switch: its translated label and its check mark.</summary>
	private static void Toggle(GameObject parent, string name, string text, string check, string call)
	{
		GameObject button = TextButton(parent, name, text, null, "UIGestion.soundMenuClicked", call);
		// The label is the button's only Text at this point. The check mark is added afterwards,
		// so GetComponentInChildren still returns the label.
		button.GetComponentInChildren<Text>().gameObject.AddComponent<UIText>().positionText = button.GetComponentInChildren<Text>();
		Label(button, check, "✓");
	}

	/// <summary>The skin chooser's arrows and description, which follow their panel.</summary>
	private static void Carousel(GameObject panel, string left, string right)
	{
		// The arrows use the image-only press feedback and are black like icons, so Wire records
		// black as their resting colour.
		Button(panel, left, null, null, "down:UIGestion.onlyImageClicked1", "up:UIGestion.onlyImageClicked2", "SkinAnim.clickLeft").GetComponent<Image>().color = Color.black;
		Button(panel, right, null, null, "down:UIGestion.onlyImageClicked1", "up:UIGestion.onlyImageClicked2", "SkinAnim.clickRight").GetComponent<Image>().color = Color.black;
		Label(panel, "explicationSkin");
	}

	private static void Video(GameObject canvas)
	{
		GameObject video = UI("popUpVideo", canvas);
		Say(video, "DescriptionVideo");
		Button(video, "WatchButton", null, "WATCH", "UIGestion.clickOnVideo");
		Button(video, "CloseVideoButton", null, "X", "GestionFenetres.clickOnQuitVideo");
		// The video pop-up is hidden by zero scale, like the other pop-ups.
		video.transform.localScale = Vector3.zero;
	}

	/// <summary>The gift's dark overlay (tapped to open the box), the box, the balls it reveals and OK.</summary>
	private static Image GiftOverlay(GameObject canvas, string carousel)
	{
		GameObject sombre = Button(canvas, "Sombre", null, null, "GestionFenetres.clickOnLaunchCadeau");
		// With its Image disabled the overlay fails Tappable, and with its Button disabled Release
		// skips its lists. It stays inert until a script enables both.
		sombre.GetComponent<Image>().enabled = false;
		sombre.GetComponent<Button>().enabled = false;
		GameObject group = UI("ensemble", canvas);
		UI("cadeau", group).SetActive(false);
		foreach (string model in new[] { "baseBall", "bowling", "pool", "golf", "foot", "tennis", "volleyBall" })
		{
			GameObject m = UI(model, group);
			// Each gift model is both scaled to zero and made inactive.
			m.transform.localScale = Vector3.zero;
			m.SetActive(false);
		}
		UI("effectLight1", group).SetActive(false);
		group.SetActive(false);
		Label(canvas, "ballName").enabled = false;
		UI("cadreBallName", canvas, typeof(Image)).GetComponent<Image>().enabled = false;
		// The OK button's second call becomes, for example, "BtnSetting/SkinAnim.cadeauFinished"
		// on Home or "Pause/SkinAnim.cadeauFinished" in Ingame.
		Button(canvas, "okButton", "okText", "OK", "GestionFenetres.clickOnEndAnimation", carousel + "/SkinAnim.cadeauFinished").SetActive(false);
		return sombre.GetComponent<Image>();
	}

	/// <summary>The eight balls of the skin chooser, in the order of the skins, waiting off screen.</summary>
	private static void Skins(Vector3 waiting)
	{
		GameObject models = Thing("skins3D", null, waiting);
		foreach (string skin in new[] { "Basket", "Base", "Bowling", "Pool", "Golf", "Foot", "Tennis", "Volley" })
			Thing("carousel" + skin, models, waiting, typeof(MeshRenderer));
	}

	private static GameObject Ball(string name, GameObject parent, float x)
	{
		// Gravity is off, so the ball stays at its spot (x 0, −5 or 5) until something turns
		// gravity on. Court counts time only while gravity is on.
		GameObject ball = Thing(name, parent, new Vector3(x, 1.08f, 0.55f), typeof(Rigidbody), typeof(SphereCollider));
		ball.GetComponent<SphereCollider>().radius = 0.12f;
		ball.GetComponent<Rigidbody>().useGravity = false;
		ball.AddComponent<BallMovement>();
		return ball;
	}

	private static void Lights(string name, bool on)
	{
		GameObject row = Thing(name, null, Vector3.zero);
		// This makes nineteen children named after the row plus an index, from lumiereAllumee0 to
		// lumiereAllumee18.
		for (int i = 0; i < 19; i++)
			Thing(name + i, row, Vector3.zero, typeof(MeshRenderer)).GetComponent<MeshRenderer>().enabled = on;
	}

	/// <summary>The court: the camera facing the basket, the basket with its hoop triggers, the walls
	/// and floor, and what sends a thrown ball back within reach.</summary>
	private static void Court(GameObject ball)
	{
		// Game.Pixel uses Camera.main to turn the ball's and the basket's positions into screen
		// pixels.
		Thing("Main Camera", null, new Vector3(0f, 1.606f, 4.55f), typeof(Camera));
		GameObject basket = Thing("Panier", null, new Vector3(0f, 2.46f, -2.22f), typeof(MovementPanier));
		Box(basket, new Vector3(0f, 0.3f, -0.3f), new Vector3(1f, 0.7f, 0.05f), false);
		// The Incremente triggers are children placed at the basket's position. Their box centres
		// are offsets from it.
		Box(Thing("Incremente1", basket, basket.transform.position), new Vector3(0f, 0.1f, 0f), new Vector3(0.02f, 0.02f, 0.02f), true);
		GameObject ring = Thing("Incremente2", basket, basket.transform.position);
		// Four thin bars at ±0.23 on x and z form the hoop's ring of triggers.
		Box(ring, new Vector3(0f, 0f, 0.23f), new Vector3(0.5f, 0.02f, 0.02f), true);
		Box(ring, new Vector3(0f, 0f, -0.23f), new Vector3(0.5f, 0.02f, 0.02f), true);
		Box(ring, new Vector3(0.23f, 0f, 0f), new Vector3(0.02f, 0.02f, 0.5f), true);
		Box(ring, new Vector3(-0.23f, 0f, 0f), new Vector3(0.02f, 0.02f, 0.5f), true);
		Box(Thing("Incremente3", basket, basket.transform.position), new Vector3(0f, -0.15f, 0f), new Vector3(0.02f, 0.02f, 0.02f), true);
		Box(Thing("Incremente4", basket, basket.transform.position), new Vector3(0f, 0.3f, -0.25f), new Vector3(1f, 0.7f, 0.05f), true);
		// Each wall's trigger is shifted 0.05 toward the court: up for the floor, forward for the
		// front wall, inward for the sides.
		Wall("SOL", new Vector3(0f, -0.5f, -1f), new Vector3(6f, 1f, 10f), new Vector3(0f, 0.05f, 0f));
		Wall("MurFace", new Vector3(0f, 2.5f, -3.25f), new Vector3(6f, 6f, 0.5f), new Vector3(0f, 0f, 0.05f));
		Wall("MurGauche", new Vector3(-0.75f, 2.5f, -1f), new Vector3(0.5f, 6f, 10f), new Vector3(0.05f, 0f, 0f));
		Wall("MurDroit", new Vector3(0.75f, 2.5f, -1f), new Vector3(0.5f, 6f, 10f), new Vector3(-0.05f, 0f, 0f));
		Box(Thing("ImplementGauche", null, new Vector3(-0.38f, 2.2f, -1.5f)), Vector3.zero, new Vector3(0.2f, 2f, 1.2f), true);
		Box(Thing("ImplementDroit", null, new Vector3(0.38f, 2.2f, -1.5f)), Vector3.zero, new Vector3(0.2f, 2f, 1.2f), true);
		// Court resets the ball to its start once it has had gravity for two seconds.
		Thing("Court", null, Vector3.zero).AddComponent<Court>().ball = ball.GetComponent<Rigidbody>();
	}

	/// <summary>A solid box, and a trigger of the same name a little in front, for the bounce sounds.</summary>
	private static void Wall(string name, Vector3 center, Vector3 size, Vector3 front)
	{
		GameObject wall = Thing(name, null, center);
		Box(wall, Vector3.zero, size, false);
		Box(wall, front, size, true);
	}

	private static void Box(GameObject go, Vector3 center, Vector3 size, bool trigger)
	{
		// Each call adds a new collider, so one object can hold several boxes, as the ring and the
		// walls do.
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.center = center;
		box.size = size;
		box.isTrigger = trigger;
	}
}
