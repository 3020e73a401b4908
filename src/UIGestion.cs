/*
 * A single MonoBehaviour placed on many buttons drives both the menu and the in-game UI. Start
 * reads the scene name and the name of the attached button's GameObject to set translated labels,
 * play the home intro and sync the sound check marks. The navigation methods read
 * Manager.Instance.naviguer to choose which panels moveUI animates out and in, and they show or
 * hide the ad banner together with its backdrop. Static fields such as ableToClick, isActive,
 * animFinished, connected, GCClicked and speedGame are shared by every instance, so a click on one
 * button can gate the others. Update runs a short wobble after an icon click and refreshes the
 * end-of-game objective label every frame.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;
using AndroidPlugin;
using System.Collections.Generic;
using UnityEngine.Advertisements;

public class UIGestion : MonoBehaviour
{
	
	/// <summary>
	/// Label that this instance rewrites. The name of its GameObject is also matched in
	/// changerDifficulte and modeFunction.
	/// </summary>
	public Text modeButton;
	/// <summary>
	/// The name of this button's GameObject selects the branches Start takes. Its RectTransform and
	/// Image are what the click wobble and the colour handlers change.
	/// </summary>
	public Button positionButton;
	/// <summary>
	/// Time.timeScale saved when pausing and restored on resume. Because it is static, a pause
	/// started on one instance can be resumed from another with the same value.
	/// </summary>
	static float speedGame;
	/// <summary>
	/// Set by IconClicked and IconClickedGC to start the wobble in Update. Update clears it once
	/// occurence passes 8.
	/// </summary>
	bool isClicked = false;
	/// <summary>
	/// False for 1.05 s of scaled time after a pause, because IEIsActive clears it and then sets it
	/// again.
	/// </summary>
	public static bool isActive =true;
	/// <summary>
	/// Shared click gate. The share, newsletter and social click handlers clear it. It is set again
	/// by the end of the Update wobble (except on BtnGameCenter) and by Start on the sign-in
	/// buttons.
	/// </summary>
	public static bool ableToClick = false;

	/// <summary>
	/// Rotation captured on the first wobble frame and put back when the wobble ends.
	/// </summary>
	Quaternion Qinit;
	/// <summary>
	/// Frame counter for the wobble, running from 0 to 9.
	/// </summary>
	int occurence;
	/// <summary>
	/// Cleared when pauseResumefct acts. It is set again only by Start and by the end of
	/// IEIsActive.
	/// </summary>
	public static bool animFinished = false;
	/// <summary>
	/// Cached sign-in state used by GCGestion. It is re-read only in Start on the sign-in buttons
	/// and in switchGc_state.
	/// </summary>
	static bool connected = false;
	/// <summary>
	/// Marks that the current wobble came from IconClickedGC, so the button ends grey instead of
	/// black.
	/// </summary>
	static bool GCClicked = false;
     
    static System.Action ma, mc, md, me, mf;

	// Use this for initialization
	void Start ()
	{
		// Every instance resets this on start, so a pause lock left from the previous scene does
		// not carry over.
		animFinished = true;
		// Only the sign-in buttons open the click gate and read the current sign-in state.
		if (positionButton.gameObject.name.Equals ("BtnGameCenter")|| positionButton.gameObject.name.Equals ("BtnGameCenteriOS")) {
			ableToClick = true;
			connected = GameServices.isSignedIn ();
		}
		occurence = 0;
		isClicked = false;
		isActive = true;
		
		if (positionButton.gameObject.name.Equals ("PalierSuivant")) {
			// While popIsUp is true, pauseResumefct ignores taps.
			Apparition.popIsUp = true;
		}


		if (Application.loadedLevelName.Equals ("Ingame")) {
			// Stops the menu music loop (0.95 is passed to StopLoop) and applies the ball skin in
			// the game scene.
			SoundEventManager.I.StopLoop (Manager.Instance.music_menu, 0.95f);
						SkinAnim.changeSkinBall ();


		}


		// The gift label shows money minus baskets scored. For example, Money 120 and nbrPanier 20
		// display "100". This is skipped once the gift has been clicked.
		if (Application.loadedLevelName.Equals ("Ingame") && positionButton.gameObject.name.Equals ("gift") && !Manager.Instance.isClickedOnCadeau) {
			modeButton.text = (Manager.Instance.Money.val - Score.nbrPanier).ToString ();
		}

		if (Application.loadedLevelName.Equals ("Home")) {
			// In Home, only the object named UIGestion plays the home panel in, and not while the
			// gift window is up. Every other scene syncs the music and sound check marks with the
			// saved settings.
			if (positionButton.gameObject.name.Equals ("UIGestion") && !GestionFenetres.cadeauUp) {
				moveUI (Menu.Instance.HOME, true);
			}
			
			
		} else {


			SkinAnim.changeSkinBall ();
			CanvasInGame.Instance.CheckMusic.SetActive (Manager.Instance.Music.val);
			CanvasInGame.Instance.CheckSon.SetActive (Manager.Instance.Son.val);
		}
		
		// Labels are looked up by button name in TextManager.translate and uppercased. A name not
		// listed here keeps its current text.
		if (positionButton.gameObject.name.Equals ("PlayButton")) {
			modeButton.text = TextManager.translate ["res_play"].ToUpper();
		} else if (positionButton.gameObject.name.Equals ("MoreGamesButton")) {
			modeButton.text = TextManager.translate ["res_more_games"].ToUpper ();
		} else if (positionButton.gameObject.name.Equals ("OuiButton")) {
			modeButton.text = TextManager.translate ["res_quit_yes"].ToUpper ();
		} else if (positionButton.gameObject.name.Equals ("NonButton")) {
			modeButton.text = TextManager.translate ["res_quit_no"].ToUpper ();
		} else if (positionButton.gameObject.name.Equals ("OtherGamesButton")) {
			modeButton.text = TextManager.translate ["res_other_games"].ToUpper ();
		} else if (positionButton.gameObject.name.Equals ("PrivacyPolicyButton")) {
			modeButton.text = TextManager.translate ["res_privacy_policy"].ToUpper ();
		} else if (positionButton.gameObject.name.Equals ("BackButton")) {
			modeButton.text = TextManager.translate ["res_back"].ToUpper ();
		}
	}
	
	/// <summary>
	/// moveIn true plays every GEAnim under G in, false plays them out. ModeFree is skipped in multi
	/// mode in both directions, so it never animates while multi is set.
	/// </summary>
	public void moveUI (GameObject G, bool moveIn = true)
	{
		if (moveIn) {
			// The parameterless GetComponentsInChildren returns only active objects, including G
			// itself. GEAnim children of inactive objects are therefore not moved.
			GEAnim[] tab = G.GetComponentsInChildren<GEAnim> ();
			foreach (GEAnim GE in tab) {
				
				if (GE.gameObject.name.Equals ("ModeFree") && Manager.Instance.multi) {
					continue;
				}
				GE.MoveIn ();
			}
		} else {
			GEAnim[] tab = G.GetComponentsInChildren<GEAnim> ();
			foreach (GEAnim GE in tab) {
								if (GE.gameObject.name.Equals ("ModeFree") && Manager.Instance.multi) {
										continue;
								}
								GE.MoveOut ();
						}
		}
	}	 
	
	/// <summary>
	/// Back-key handler. Three states return to HOME, and UIHomeToQuitter opens the quit panel. Any
	/// other naviguer value only starts the GEAnimation coroutine.
	/// </summary>
	public void ESCchangeUI ()
	{
		// Started before the branch check, so it runs even when no transition matches.
		StartCoroutine (GestionFenetres.GEAnimation ());
		
		if (Manager.Instance.naviguer.Equals (Manager.uiNavigation.UIModeToHome)) {
			PluginScript.Instance.track("home");

			moveUI (Menu.Instance.MODE, false);
			moveUI (Menu.Instance.HOME, true);

			// Screens that show a banner (quit, mode, settings) activate bgPub with showPub.
			// Returning home hides both, and this pairing is repeated in every branch.
			PluginScript.Instance.hidePub(0);
			Menu.Instance.bgPub.SetActive(false);

            if(Manager.Instance.Son.val) {
                SoundEventManager.I.Play(Manager.Instance.sfx_menuBack, 0f);
            }
		} else if (Manager.Instance.naviguer.Equals (Manager.uiNavigation.UIHomeToQuitter)) {
			PluginScript.Instance.track("home/quit");
			
			moveUI (Menu.Instance.HOME, false);			
			moveUI (Menu.Instance.QUIT, true);

			PluginScript.Instance.showPub(0,0,0);
			Menu.Instance.bgPub.SetActive(true);

            if(Manager.Instance.Son.val) {
                SoundEventManager.I.Play(Manager.Instance.sfx_menuBack, 0f);
            }
        } else if (Manager.Instance.naviguer.Equals (Manager.uiNavigation.UIParametreToHome)) {
			PluginScript.Instance.track("home");
			
			moveUI(Menu.Instance.PARA, false);
			moveUI (Menu.Instance.HOME, true);

			PluginScript.Instance.hidePub(0);
			Menu.Instance.bgPub.SetActive(false);

            if(Manager.Instance.Son.val) {
                SoundEventManager.I.Play(Manager.Instance.sfx_menuBack, 0f);
            }
		} else if (Manager.Instance.naviguer.Equals (Manager.uiNavigation.UIQuitterToHome)) {
			PluginScript.Instance.track("home");			

			moveUI (Menu.Instance.QUIT, false);
			moveUI (Menu.Instance.HOME, true);

			PluginScript.Instance.hidePub(0);
			Menu.Instance.bgPub.SetActive(false);

            if(Manager.Instance.Son.val) {
                SoundEventManager.I.Play(Manager.Instance.sfx_nextScreen, 0f);
            }
		}
	}

	/// <summary>
	/// Forward-button version of the transitions. It plays no sound itself, since the sound*Clicked
	/// methods handle that. naviguer is only read here, so the caller must set it first, and
	/// UIHomeToQuitter is not handled.
	/// </summary>
	public void changeUI ()
	{
		StartCoroutine (GestionFenetres.GEAnimation ());
		
		if (Manager.Instance.naviguer.Equals (Manager.uiNavigation.UIHomeToMode)) {
			PluginScript.Instance.track("home/mode");

			moveUI (Menu.Instance.HOME, false);
			moveUI (Menu.Instance.MODE, true);

			PluginScript.Instance.showPub(0,0,0);
			Menu.Instance.bgPub.SetActive(true);
		} else if (Manager.Instance.naviguer.Equals (Manager.uiNavigation.UIModeToHome)) {
			PluginScript.Instance.track("home");

			moveUI (Menu.Instance.MODE, false);
			moveUI (Menu.Instance.HOME, true);

			PluginScript.Instance.hidePub(0);
			Menu.Instance.bgPub.SetActive(false);
		} else if (Manager.Instance.naviguer.Equals (Manager.uiNavigation.UIParametreToHome)) {
			PluginScript.Instance.track("home");

			moveUI(Menu.Instance.PARA, false);
			moveUI (Menu.Instance.HOME, true);

			PluginScript.Instance.hidePub(0);
			Menu.Instance.bgPub.SetActive(false);
		} else if (Manager.Instance.naviguer.Equals (Manager.uiNavigation.UIHomeToParametre)) {
			PluginScript.Instance.track("home/settings");

			moveUI (Menu.Instance.HOME, false);
			moveUI(Menu.Instance.PARA, true);

			PluginScript.Instance.showPub(0,0,0);
			Menu.Instance.bgPub.SetActive(true);
		} else if (Manager.Instance.naviguer.Equals (Manager.uiNavigation.UIQuitterToHome)) {
			PluginScript.Instance.track("home");

			moveUI (Menu.Instance.QUIT, false);
			moveUI (Menu.Instance.HOME, true);

			PluginScript.Instance.hidePub(0);
			Menu.Instance.bgPub.SetActive(false);
		}
	}
	
	void Update ()
	{
		if (isClicked) {
			// If the mouse is still held at frame 4, the counter drops to 3 and the increment
			// below brings it back to 4. The wobble therefore holds at its peak until release.
			if (Input.GetMouseButton (0) && occurence == 4) {
				occurence = 3;
			} else {
				if (occurence == 0) {
					// Frames 0 to 3 add 0.03 to z (four times, +0.12) and frames 4 to 8 subtract
					// 0.022 (five times, -0.11). Frame 9 restores Qinit.
					Qinit = positionButton.gameObject.GetComponent<RectTransform> ().rotation;
				}
				if (occurence > 8) {
					isClicked = false;
					occurence = 0;
					
					if(!GCClicked) {
						// The rebuilt quaternions keep only z with w = 1, so any x or y rotation
						// is dropped until Qinit is restored.
						positionButton.gameObject.GetComponent<Image> ().color = new Color (0, 0, 0);		//on met le bouton en noir
					} else {
						GCClicked = false;
						positionButton.gameObject.GetComponent<Image> ().color = new Color (0.5f, 0.5f, 0.5f);
					}
					// BtnGameCenter keeps the gate closed after its wobble. Every other button
					// reopens it here.
					if(!positionButton.gameObject.name.Equals("BtnGameCenter")) {
						ableToClick = true;
					}

					positionButton.gameObject.GetComponent<RectTransform> ().rotation = Qinit;
				} else if (occurence < 4) {
					positionButton.gameObject.GetComponent<RectTransform> ().rotation = new Quaternion (0, 0, positionButton.gameObject.GetComponent<RectTransform> ().rotation.z + 0.03f, 1);
				} else if (occurence >= 4) {
					positionButton.gameObject.GetComponent<RectTransform> ().rotation = new Quaternion (0, 0, positionButton.gameObject.GetComponent<RectTransform> ().rotation.z - 0.022f, 1);
				}
			}
			occurence++;
			
		}
		
		// Runs every frame on every instance. It only acts on the label named PalierSuivant.
		modeFunction ();
		
	}


	public void pauseResumefct ()
	{
		// Needs the previous toggle finished, scoring enabled and no popup up.
		if (animFinished && Score.isIncrementable && !Apparition.popIsUp) {
			animFinished = false;
			// A running game (timeScale ≥ 1) or the tutorial takes the pause branch. The tutorial
			// first resets timeScale to 1 and clears its flag, so speedGame saves 1.
			if (Time.timeScale >= 1 || Manager.Instance.isTutorial.val) {
				if(Manager.Instance.isTutorial.val) {
					Time.timeScale = 1;
					Manager.Instance.isTutorial.val = false;
				}
				if (isActive) {
					// WaitForSeconds counts scaled time, and timeScale is set to 0 just below.
					// This wait therefore finishes only 1.05 s after resume, and that is when
					// animFinished reopens toggling.
					StartCoroutine (IEIsActive ());
					CanvasInGame.Instance.BackGround.SetActive (true);
					CanvasInGame.Instance.Spheres.SetActive(false);

					moveUI(CanvasInGame.Instance.PAUSE, true);
					// Saved before zeroing so the resume branch can restore the exact speed.
					speedGame = Time.timeScale;
					
					PluginScript.Instance.track("ingame/pause");
					Time.timeScale = 0;
					// Ambient loops drop to half volume while paused. Resume sets them back to 1.
					SoundEventManager.I.findcfg(Manager.Instance.sfx_ambiance).globalMulVolume = 0.5f;
					SoundEventManager.I.findcfg(Manager.Instance.sfx_ambiance_street).globalMulVolume = 0.5f;

					PluginScript.Instance.showPub(0,0,0);
					CanvasInGame.Instance.bgPub.SetActive(true);
				}
			} else {
				// The background hides after a 1.05 s scaled-time delay, measured at the speed
				// restored below.
				StartCoroutine(BGDesactivation());

				CanvasInGame.Instance.Spheres.SetActive(true);
				moveUI(CanvasInGame.Instance.PAUSE, false);
				Time.timeScale = speedGame;
				SoundEventManager.I.findcfg(Manager.Instance.sfx_ambiance).globalMulVolume = 1f;
				SoundEventManager.I.findcfg(Manager.Instance.sfx_ambiance_street).globalMulVolume = 1f;

				PluginScript.Instance.hidePub(0);
				CanvasInGame.Instance.bgPub.SetActive(false);
			}
		}
	}

	IEnumerator BGDesactivation ()
	{
		yield return new WaitForSeconds (1.05f);
		CanvasInGame.Instance.BackGround.SetActive(false);
	}
	
	public void clickOnFaceBook ()
	{
		// Achievement counters move only from 0 to 1, so repeat clicks do not raise them.
		if (ableToClick) {
					if (Manager.Instance.achievFacebook.val == 0) {
							Manager.Instance.achievFacebook.val++;
					}
							ableToClick = false;

				// The action is passed as a callback to the click sound. Tracking below runs
				// immediately.
				SoundEventManager.I.Play (Manager.Instance.sfx_menuClick, () => {
					PluginScript.Instance.showMagmaFacebook();}, 0);

			PluginScript.Instance.track("home/facebook");
		}
	}

	public void clickOnVideo ()
	{
				// Nothing happens when no ad is ready. The outcome arrives later in
				// UnityAdsResult.
				if(Advertisement.IsReady ())
				{
						ShowOptions options = new ShowOptions();
						options.resultCallback = UnityAdsResult;
						Advertisement.Show ("rewardedVideoZone", options);
						PluginScript.Instance.track("unityads/show");
				}
	}	

	public void UnityAdsResult(ShowResult result)
	{
				switch (result) {
				case ShowResult.Finished:
						// Only a finished video pays 30 coins. Skipped or failed videos are only
						// tracked.
						Manager.Instance.Money.val += 30;
						Manager.Instance.moneyString = Manager.Instance.Money.val.ToString ();
						if (Application.loadedLevelName.Equals("Home")) {
								// At 100 coins or more, the Cad1 panels are swapped for the Cad2
								// ones. For example, 80 + 30 = 110 crosses the threshold.
								if (Manager.Instance.Money.val >= 100) {
										Menu.Instance.PARACad1.SetActive (false);
										Menu.Instance.PARACad2.SetActive (true);
										Menu.Instance.MODECad1.SetActive (false);
										Menu.Instance.MODECad2.SetActive (true);
										// Only the Cad2 panel of the screen currently shown is
										// animated in.
										if (Manager.Instance.naviguer.Equals (Manager.uiNavigation.UIHomeToMode)) {
												moveUI (Menu.Instance.MODECad2, true);
										}
										if (Manager.Instance.naviguer.Equals (Manager.uiNavigation.UIHomeToParametre)) {
												moveUI (Menu.Instance.PARACad2, true);
										}
								}
								
								Menu.Instance.ModeMSTRv1.text = Manager.Instance.moneyString;
								Menu.Instance.SetMSTRv1.text = Manager.Instance.moneyString;
								Menu.Instance.ModeMSTRv2.text = Manager.Instance.moneyString;
								Menu.Instance.SetMSTRv2.text = Manager.Instance.moneyString;
								// The v1 labels show current money out of 100. The v2 labels
								// always show 100/100.
								Menu.Instance.PARAv1.text = Manager.Instance.moneyString + "\n/100";
								Menu.Instance.PARAv2.text = 100 + "\n/100";
								Menu.Instance.MODEv1.text = Manager.Instance.moneyString + "\n/100";
								Menu.Instance.MODEv2.text = 100 + "\n/100";
								// Scaling to zero hides the video popup without deactivating it.
								// The flags below then reopen menu interaction.
								Menu.Instance.popUpVideo.transform.localScale = new Vector3 (0, 0, 0);
								Menu.Instance.flecheDMenu.GetComponent<SkinAnim> ().reapparitionBalls ();
								Menu.Instance.arrierePlan.SetActive (false);
								Manager.Instance.videoPopUp = false;
								Manager.Instance.videoClickWait = false;
								Manager.Instance.arrierePlanUp = false;
								GestionFenetres.videoIcnUp=false;
						} else if (Application.loadedLevelName.Equals("Ingame")) {
							if (Manager.Instance.Money.val >= 100) {
								CanvasInGame.Instance.GJCad1.SetActive (false);			
								CanvasInGame.Instance.GJCad2.SetActive (true);
								moveUI (CanvasInGame.Instance.GJCad2, true);
							}
							CanvasInGame.Instance.GJSTRv1.text = Manager.Instance.moneyString;
							CanvasInGame.Instance.GJSTRv2.text = Manager.Instance.moneyString;
							CanvasInGame.Instance.GJv1.text = Manager.Instance.moneyString + "\n/100";
							CanvasInGame.Instance.GJv2.text = 100 + "\n/100";
							CanvasInGame.Instance.popUpVideo.transform.localScale = new Vector3 (0, 0, 0);
							CanvasInGame.Instance.flecheDIngame.GetComponent<SkinAnim> ().reapparitionBalls ();
							CanvasInGame.Instance.arrierePlan.SetActive (false);
						}
						PluginScript.Instance.track ("unityads/finished");
						break;
				case ShowResult.Skipped:
						PluginScript.Instance.track ("unityads/skipped");
						break;
				case ShowResult.Failed:
						PluginScript.Instance.track ("unityads/failed");
						break;
				}
	}
	
	
	public void clickOnShare ()
	{
		if (ableToClick) {
			if (Manager.Instance.achievShare.val == 0) {
				Manager.Instance.achievShare.val++;
			}
			ableToClick = false;
			PluginScript.Instance.track ("home/share");

			SoundEventManager.I.Play (Manager.Instance.sfx_menuClick, () => {
                // In the templates, %1s is replaced with the app name and %2s with googlshare. The
                // final argument is minipage.
                PluginScript.Instance.share(
                    TextManager.translate["res_share"].Replace("%1s", TextManager.translate["app_name"]).Replace("%2s", PluginScript.Instance.googlshare),
                    TextManager.translate["share_subject"].Replace("%1s", TextManager.translate["app_name"]),
                    TextManager.translate["share_title"].Replace("%1s", TextManager.translate["app_name"]), PluginScript.Instance.minipage);
            }, 0);
		}
	}
	
	
	public void clickOnAppOfTheDay ()
	{
				// Unlike the other link buttons, this one does not check ableToClick.
				SoundEventManager.I.Play (Manager.Instance.sfx_menuClick, () => {
						AppOfTheDayU5.Instance.Clicked ();}, 0);
	}
	
	public void clickOnNewsLetter ()
	{
		if (ableToClick) {
			if (Manager.Instance.achievNewsLetter.val == 0) {
				Manager.Instance.achievNewsLetter.val++;
			}
			ableToClick = false;
			PluginScript.Instance.track ("home/newsletter");
			
			SoundEventManager.I.Play (Manager.Instance.sfx_menuClick, () => {
				Application.OpenURL(PluginScript.Instance.newsletterURl);}, 0);
		}
	}
	
	public void clickOnMoreGames ()
	{
		// Gated by the window animation having ended instead of by ableToClick. The gate is then
		// re-armed by starting GEAnimation.
		if (GestionFenetres.GEAnimationIsEnded) {
			StartCoroutine (GestionFenetres.GEAnimation ());
						if (Manager.Instance.achievMoreGames.val == 0) {
								Manager.Instance.achievMoreGames.val++;
						}
			
			PluginScript.Instance.showMoreGames ();
		}
	}
	
	public void clickOnOtherGames ()
	{
		
		if (GestionFenetres.GEAnimationIsEnded) {
			StartCoroutine (GestionFenetres.GEAnimation ());
			
			PluginScript.Instance.showOtherGames ();
			PluginScript.Instance.track ("quit/othergames");
		}
	}
	
	public void clickOnPrivacyPolicy ()
	{
		if (GestionFenetres.GEAnimationIsEnded) {
			StartCoroutine (GestionFenetres.GEAnimation ());

			SoundEventManager.I.Play (Manager.Instance.sfx_menuClick, () => {
				Application.OpenURL("http://www.gamestudio.example/privacypolicy/");}, 0);
			
			PluginScript.Instance.track ("settings/privacypolicy");
		}
	}
	
	/// <summary>
	/// Not gated, so every press tracks and calls rate.
	/// </summary>
	public void clickOnRate ()
	{		
		PluginScript.Instance.track ("rate");
		PluginScript.Instance.rate ();
	}
	
	public void clickOnAskAgain ()
	{
		// Tests this component's own GameObject name, not positionButton. AskAgain sets noAsk and
		// shows the check mark, and any other name clears both.
		if (gameObject.name.Equals ("AskAgain")) {
			Menu.Instance.coche.SetActive (true);
			Manager.Instance.noAsk.val = true;
		} else {
			Menu.Instance.coche.SetActive (false);
			Manager.Instance.noAsk.val = false;
		}
	}
	
	public void clickOnLeaderBoard ()
	{
		PluginScript.Instance.track ("home/gpgs/leaderboards");

		// Sign-in is not checked here. When signed out, switchGc_state disables this button.
		GameServices.Leaderboards.showAll ();
	}
	
	public void clickOnAchievement ()
	{
		PluginScript.Instance.track ("home/gpgs/achievements");

		GameServices.Achievements.show ();
	}
	
	public void clickOnGCConnection ()
	{
		GCGestion ();
	}
	
	private void GCGestion ()
	{
		// Uses the cached flag without updating it. switchGc_state must run afterwards for the UI
		// and the flag to follow the new state.
		if (!connected) {
			
			PluginScript.Instance.track ("home/gpgs/signin");

			GameServices.signIn ();
		} else if (connected) {

			PluginScript.Instance.track ("home/gpgs/signout");

			GameServices.signOut ();
		}
	}

	public void switchGc_state ()
	{
		connected = GameServices.isSignedIn ();
		if (!connected) {
			// ColorBlock is a struct, so it is copied, edited and assigned back. Editing colors in
			// place would not reach the button.
			ColorBlock cb = Menu.Instance.GCAndroid.GetComponent<Button> ().colors;
			cb.normalColor = new Color (0.5f, 0.5f, 0.5f, 1);
			cb.highlightedColor = new Color (0.5f, 0.5f, 0.5f, 1);
			Menu.Instance.GCAndroid.GetComponent<Button> ().colors = cb;
			Menu.Instance.GCAndroid.GetComponent<Image> ().color = new Color (0.5f, 0.5f, 0.5f, 1);
			Menu.Instance.Connection.GetComponentInChildren<Text> ().text = TextManager.translate["res_google_connect"].ToUpper ();
			// When signed out, achievement and leaderboard are dimmed and their Buttons disabled.
			// The signed-in branch restores full colours and enables them.
			Menu.Instance.achievement.GetComponent<Image> ().color = new Color (0.10546875f, 0.10546875f, 0.10546875f, 0.23828125f);
			Menu.Instance.achievement.GetComponent<Button> ().enabled = false;
			Menu.Instance.achievement.GetComponentInChildren<Text> ().color = new Color (0.1171875f, 0.1171875f, 0.1171875f, 0.23828125f);
			Menu.Instance.leaderBoard.GetComponent<Image> ().color = new Color (0.10546875f, 0.10546875f, 0.10546875f, 0.23828125f);
			Menu.Instance.leaderBoard.GetComponentInChildren<Text> ().color = new Color (0.1171875f, 0.1171875f, 0.1171875f, 0.23828125f);
			Menu.Instance.leaderBoard.GetComponent<Button> ().enabled = false;
		} else if (connected) {
			ColorBlock cb = Menu.Instance.GCAndroid.GetComponent<Button> ().colors;
			cb.normalColor = new Color (0, 0, 0, 1);
			cb.highlightedColor = new Color (0, 0, 0, 1);
			Menu.Instance.GCAndroid.GetComponent<Button> ().colors = cb;
			Menu.Instance.GCAndroid.GetComponent<Image> ().color = new Color (0, 0, 0, 1);
			Menu.Instance.Connection.GetComponentInChildren<Text> ().text = TextManager.translate["res_google_disconnect"].ToUpper ();
			Menu.Instance.achievement.GetComponent<Image> ().color = new Color (1, 1, 1, 1);
			Menu.Instance.achievement.GetComponent<Button> ().enabled = true;
			Menu.Instance.achievement.GetComponentInChildren<Text> ().color = new Color (0, 0, 0, 1);
			Menu.Instance.leaderBoard.GetComponent<Image> ().color = new Color (1, 1, 1, 1);
			Menu.Instance.leaderBoard.GetComponentInChildren<Text> ().color = new Color (0, 0, 0, 1);
			Menu.Instance.leaderBoard.GetComponent<Button> ().enabled = true;
		}
	}

	public void pauseHome ()
	{
		// Static game state survives scene loads, so score, basket speed and text index are reset
		// before going home. timeScale is global and may still be 0 from the pause.
		Manager.Instance.comingFromPauseHome = true;
		SkinAnim.ballDescr ();
		Manager.Instance.achievChallengeMode.val = 0;
		Score.isIncrementable = true;
		PluginScript.Instance.hidePub (0);
		CanvasInGame.Instance.bgPub.SetActive (false);
		UIText.i = 0;
		Time.timeScale = 1;
		MovementPanier.vitessePanier = 0;
		Score.nbrPanier = 0;
		// LoadLevel does not end this method, so the tracking call after it still runs.
		Application.LoadLevel ("Home");
		PluginScript.Instance.track ("home");
	}

	public void pauseRetry ()
	{
		Manager.Instance.achievChallengeMode.val = 0;
		// The tracking label is arcade for SinglePalier, challenge for SingleDefi, and free
		// otherwise.
		PluginScript.Instance.track ("pause/retry/" + (Manager.Instance.actualMode.Equals (Manager.mode.SinglePalier) ? "arcade" : (Manager.Instance.actualMode.Equals (Manager.mode.SingleDefi) ? "challenge" : "free")));
		Score.isIncrementable = true;
		PluginScript.Instance.hidePub (0);
		CanvasInGame.Instance.bgPub.SetActive (false);
		CanvasInGame.Instance.isGoodJob = false;
		UIText.i = 0;
		Time.timeScale = 1;
		MovementPanier.vitessePanier = 0;
		Manager.Instance.launchGame = true;
		Score.nbrPanier = 0;
		Manager.Instance.nbrParties.val++;
				// Arms the ask prompt every sixth game, for example when nbrParties goes from 5 to
				// 6, or when nbrLancementPartie is a multiple of 11 (0 included). That counter is
				// then bumped, for example 22 to 23, so the same value does not trigger again.
				if (Manager.Instance.nbrParties.val % 6 == 0 || Manager.Instance.nbrLancementPartie.val % 11 == 0) {
						if (Manager.Instance.nbrLancementPartie.val % 11 == 0) {
								Manager.Instance.nbrLancementPartie.val++;
						}
						Manager.Instance.askvalue.val = true;
				}
		// Retry reloads through the Loading scene with launchGame set.
		Application.LoadLevel ("Loading");
	}

	public void pauseResume ()
	{
		pauseResumefct ();
	}

	/// <summary>
	/// Static, but it is started through an instance's StartCoroutine and stops if that object is
	/// destroyed.
	/// </summary>
	public static IEnumerator IEIsActive ()
	{
		isActive = false;
		yield return new WaitForSeconds (1.05f);
		isActive = true;
		animFinished = true;
	}

	public void changerDifficulte ()
	{
		// Matches the name of the label's GameObject. The Facile branch changes only the setting.
		if (modeButton.name == "FacileText") {
			Manager.Instance.difficulte = Manager.type.Facile;
		} else if (modeButton.name == "NormalText") {
			modeButton.text = "Normal";
			Manager.Instance.difficulte = Manager.type.Normal;
		} else if (modeButton.name == "DifficileText") {
			modeButton.text = "Difficile";
			Manager.Instance.difficulte = Manager.type.Difficile;
		}
	}

	public void clickOnMusicInGame ()
	{

		// Only the flag and check mark change here. The music loop itself is not started or
		// stopped.
		Manager.Instance.Music.val=!Manager.Instance.Music.val;

		CanvasInGame.Instance.CheckMusic.SetActive (Manager.Instance.Music.val);

	}

	public void clickOnSonInGame ()
	{
		Manager.Instance.Son.val=!Manager.Instance.Son.val;
		CanvasInGame.Instance.CheckSon.SetActive (Manager.Instance.Son.val);

		// Turning sound on restarts the street ambience for world 1 or the other ambience for
		// world 2. Turning it off stops both loops at once.
		if (Manager.Instance.Son.val) {
			if(Manager.Instance.world1bool){
				SoundEventManager.I.PlayLoop (Manager.Instance.sfx_ambiance_street,0f, 0f);
			}else if (Manager.Instance.world2bool){
				SoundEventManager.I.PlayLoop (Manager.Instance.sfx_ambiance,0f, 0f);
			}
		}else {

			SoundEventManager.I.StopLoopNow (Manager.Instance.sfx_ambiance_street);
			SoundEventManager.I.StopLoopNow (Manager.Instance.sfx_ambiance);
		}

	}
	
	public void soundMenuClicked ()
	{
		// Clicks made while the window animation is still running stay silent.
		if (Manager.Instance.Son.val && GestionFenetres.GEAnimationIsEnded) {
			SoundEventManager.I.PlayMulti (Manager.Instance.sfx_menuClick, 0);
		}
	}

	public void soundNextScreenClicked ()
	{
		if (Manager.Instance.Son.val && GestionFenetres.GEAnimationIsEnded) {
			SoundEventManager.I.PlayMulti (Manager.Instance.sfx_nextScreen, 0);
		}
	}
	
	public void soundBackClicked ()
	{
		if (Manager.Instance.Son.val && GestionFenetres.GEAnimationIsEnded) {
			SoundEventManager.I.PlayMulti (Manager.Instance.sfx_menuBack, 0);
		}
	}
	
	public void soundCadeauEnough ()
	{
		if (Manager.Instance.Son.val) {
			SoundEventManager.I.PlayMulti (Manager.Instance.sfx_roulette, 0);
		}
		
	}
	
	public void soundCadeauNotEnough ()
	{
		
			
		
	}
	
	public void TextClicked1 ()
	{
		// The child lists include the button itself, so the last line resets the button's own
		// Image to white after the loop. TextClicked2 does the same with black as the restore
		// colour.
		Image[] tabImg = positionButton.gameObject.GetComponentsInChildren<Image> ();
		Text[] tabTxt = positionButton.gameObject.GetComponentsInChildren<Text> ();
		foreach (Image img in tabImg) {
			img.color = new Color (0.36f, 0.125f, 0);
		}
		foreach (Text txt in tabTxt) {
			txt.color = new Color (0.36f, 0.125f, 0);
		}
		positionButton.gameObject.GetComponent<Image> ().color = new Color (1, 1, 1);
	}

	/// <summary>
	/// Same press colour as TextClicked1, but only the Text children change, and the button Image
	/// ends white.
	/// </summary>
	public void onlyTextClicked1 ()
	{
		Text[] tabTxt = positionButton.gameObject.GetComponentsInChildren<Text> ();
		foreach (Text txt in tabTxt) {
			txt.color = new Color (0.36f, 0.125f, 0);
		}
		positionButton.gameObject.GetComponent<Image> ().color = new Color (1, 1, 1);
	}

	/// <summary>
	/// onlyImageClicked1 sets the press colour and onlyImageClicked2 sets black, on the button's
	/// own Image only.
	/// </summary>
	public void onlyImageClicked1()
	{
		Image img = positionButton.gameObject.GetComponent<Image>();
		img.color = new Color(0.36f, 0.125f, 0f);
	}

	public void onlyImageClicked2()
	{
		Image img = positionButton.gameObject.GetComponent<Image>();
		img.color = new Color(0f, 0f, 0f);
	}

	public void onlyTextClicked2 ()
	{
		Text[] tabTxt = positionButton.gameObject.GetComponentsInChildren<Text> ();
		foreach (Text txt in tabTxt) {
			txt.color = new Color (0f, 0f, 0f);
		}
		positionButton.gameObject.GetComponent<Image> ().color = new Color (1, 1, 1);
	}
	
	public void TextClicked2 ()
	{
		Image[] tabImg = positionButton.gameObject.GetComponentsInChildren<Image> ();
		Text[] tabTxt = positionButton.gameObject.GetComponentsInChildren<Text> ();
		foreach (Image img in tabImg) {
			img.color = new Color (0, 0, 0);
		}
		foreach (Text txt in tabTxt) {
			txt.color = new Color (0, 0, 0);
		}
		positionButton.gameObject.GetComponent<Image> ().color = new Color (1, 1, 1);
	}
	
	public void IconClicked ()
	{
		//on met le background du bouton en orange
		if (ableToClick) {
			// ableToClick is not cleared here. Only the click handlers close it, and the wobble
			// end reopens it.
			positionButton.gameObject.GetComponent<Image> ().color = new Color (0.36f, 0.125f, 0);
			
			Rect rectANDR = modeButton.gameObject.GetComponent<RectTransform> ().rect;
			rectANDR.width = 10;
			
			isClicked = true;
			// Each accepted click enlarges sizeDelta by one unit on both axes. Update does not
			// change the size.
			positionButton.gameObject.GetComponent<RectTransform> ().sizeDelta = new Vector2 (positionButton.gameObject.GetComponent<RectTransform> ().sizeDelta.x + 1, positionButton.gameObject.GetComponent<RectTransform> ().sizeDelta.y + 1);
		}
	}
	
	public void IconClickedGC ()
	{
		// Same as IconClicked without the colour change. GCClicked makes the wobble end grey.
		if (ableToClick) {
			Rect rectANDR = modeButton.gameObject.GetComponent<RectTransform> ().rect;
			rectANDR.width = 10;
			isClicked = true;
			GCClicked = true;
			positionButton.gameObject.GetComponent<RectTransform> ().sizeDelta = new Vector2 (positionButton.gameObject.GetComponent<RectTransform> ().sizeDelta.x + 1, positionButton.gameObject.GetComponent<RectTransform> ().sizeDelta.y + 1);
		}
	}

	public void clickOnGCIos() {
		PluginScript.Instance.showLeaderboardAchievements ();
	}
	
	public void modeFunction ()
	{
		// Only the label named PalierSuivant reacts. The objective text is rebuilt every frame
		// while the game is at its end state.
		if (modeButton.name.Equals ("PalierSuivant")) {
			if (Manager.Instance.etatGame.Equals (Manager.etat.onEnd)) {
				if (Manager.Instance.actualMode.Equals (Manager.mode.SingleDefi)) {
					if (Manager.Instance.typeDefi.Equals (Manager.defi.PanierDaffileTemps)) {
						// %1d is 5 + tempsReduit, for example tempsReduit 2 gives 7.
						modeButton.text = TextManager.translate["res_objective_challenge_daffile"].Replace("%1d", (5 + Manager.Instance.tempsReduit).ToString()).ToUpper();
					}
					if (Manager.Instance.typeDefi.Equals (Manager.defi.rebondMurTemps)) {
						// %1d is 3 + difficultyRebond, for example 1 gives 4.
						modeButton.text = TextManager.translate["res_objective_challenge_rebond"].Replace("%1d", (3 + Manager.Instance.difficultyRebond).ToString()).ToUpper();
					}
					if (Manager.Instance.typeDefi.Equals (Manager.defi.scoreTemps)) {
						// %1d is 15 + 5 × difficultyScore, for example 2 gives 25.
						modeButton.text = TextManager.translate["res_objective_challenge_score"].Replace("%1d", (15 + 5 * Manager.Instance.difficultyScore).ToString()).ToUpper();
					}
						
				}
			} else if (Manager.Instance.etatGame.Equals (Manager.etat.onLose)) {
				// On a loss, the first Text under positionButton is written instead of modeButton.
				positionButton.GetComponentInChildren<Text>().text = TextManager.translate["res_lose"].ToUpper();
			}
			
		}
	}
}
