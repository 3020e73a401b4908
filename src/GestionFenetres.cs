/*
 * Drives the popups of a Unity menu scene ("Home") and game scene ("Ingame") with frame-stepped
 * scale animations. It also runs a gift flow that spends 100 coins, bobs and spins a gift object,
 * and reveals one of seven ball skins. Several instances share one set of static flags, and each
 * takes a role from the name of its choiceButton. The "UIGestion" instance animates the
 * game-center, rating and video popups and handles Escape, the "Sombre" instance animates the
 * gift, and "ChangeSettings" resets the in-game overlay at start. Button handlers only set flags
 * on Manager.Instance or on these statics, and Update reads them each frame to advance the
 * matching animation through the counter n. A check of Application.loadedLevelName picks
 * Menu.Instance or CanvasInGame.Instance for every widget.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

using UnityEngine.UI;

/// <summary>
/// GestionFenetres : Cette class permet de gerer l'appel a l'aide d'une fonction
/// et d'un IEnumerator l'animation mais egalement de quel fenetre doit etre gere l'animation.
/// </summary>
public class GestionFenetres : MonoBehaviour {

	/// <summary>
	/// The cadeau up : Indique si la popup cadeau est up.
	/// </summary>
	public static bool cadeauUp;

	/// <summary>
	/// The choice button : Permet de savoir quel bouton correspond a cet objet
	/// dans la scene precise.
	/// </summary>
	public Button choiceButton;

	/// <summary>
	/// The k : Variable de calcul de la rotation pour le cadeau.
	/// </summary>
	private float k;

	/// <summary>
	/// The anim reference timer : Reference du temps servant à un lancement en 
	/// deux fonctions d'animation.
	/// </summary>
	private float animRefTimer;

	/// <summary>
	/// The i : Index du skin tire au sort.
	/// </summary>
	public static int i;

	/// <summary>
	/// The GE animation is ended : Indique si l'animations est fini ou non afin
	/// de ne pas permettre d'autres evenements non desires.
	/// </summary>
	public static bool GEAnimationIsEnded;

	/// <summary>
	/// The skin load : skinLoad permet de savoir si le skin a deja ete defini par le random
	/// si celui ci a deja cree le skin alors ca ne sert a rien de le recreer sinon il faut
	/// imperativement le definir
	/// </summary>
	private static bool skinLoad = false;

	/// <summary>
	/// The launch cadeau : Indique si la rotation peut etre lancee ou non afin de lancer
	/// la rotation.
	/// </summary>
	private static bool launchCadeau = false;

	/// <summary>
	/// The animation ended : L'animation est finie et permet donc de gerer la monnaie et verifier que le joueur
	/// ne relance plus l'event.
	/// </summary>
	private static bool animationEnded = false;

	/// <summary>
	/// The cadeau finish : Le popup est arrive et donc l'animation peut commencer, il faut donc etre assure que le popup est
	/// totalement arrive.
	/// </summary>
	private static bool cadeauFinish;

	/// <summary>
	/// The cadeau clicked : Indique si la popup cadeau est en train de s'afficher ou non.
	/// </summary>
	private static bool cadeauClicked = false;

	/// <summary>
	/// The sens : Sens du mouvement de l'ensemble du cadeau.
	/// </summary>
	private static bool sens;

	/// <summary>
	/// The ball up.
	/// </summary>
	private static bool ballUp;

	/// <summary>
	/// The first fonction.
	/// </summary>
	private static bool firstFonction;

	/// <summary>
	/// The game center icn up.
	/// </summary>
	private static bool gameCenterIcnUp;

	/// <summary>
	/// The game center is clicked.
	/// </summary>
	private static bool gameCenterIsClicked;

	/// <summary>
	/// The n : Compteur d'etapes des animations.
	/// </summary>
	private int n;

	/// <summary>
	/// The ask4 rate.
	/// </summary>
	public static bool ask4Rate;

	/// <summary>
	/// The video icn up.
	/// </summary>
	public static bool videoIcnUp;

	/// <summary>
	/// The mesh renderer up.
	/// </summary>
	public static bool meshRendererUp;

	/// <summary>
	/// The flag.
	/// </summary>
	public static bool flag = true;
	
	/// <summary>
	/// Start this instance.
	/// </summary>
	void Start () 
	{
		// Runs for every instance whatever its role, before the role checks below pick what else
		// Start does.
		meshRendererUp = false;
		if (choiceButton.gameObject.name.Equals ("UIGestion")) 
		{
			// Coming back from the pause screen, the flag is cleared before moving the UI to HOME,
			// so a later Start does not move it again.
			if (Manager.Instance.comingFromPauseHome == true) 
			{
				Manager.Instance.comingFromPauseHome = false;
				choiceButton.gameObject.GetComponent<UIGestion> ().moveUI (Menu.Instance.HOME);
			}

			// With ask4RateIsUp true, Update pops the rating dialog in as soon as askvalue is true
			// and noAsk is false, which happens when a launch handler below has set askvalue.
			Manager.Instance.ask4RateIsUp = true;
			// Opens the gate that clickOnPlay, clickOnHome, clickOnParametre and Escape handling
			// check; GEAnimation closes it during a transition.
			GEAnimationIsEnded = true;
			gameCenterIcnUp = false;
			// Returns the gift flow to its first stage: no purchase loaded, no popup, bobbing
			// toward +z, no reveal, and k back at its spin start value of 0.2.
			animationEnded = false;
			skinLoad = false;
			cadeauClicked = false;
			cadeauFinish = false;
			// The ambience loops are started by the in-game "ChangeSettings" instance, so
			// returning to a scene stops them here.
			SoundEventManager.I.StopLoopNow (Manager.Instance.sfx_ambiance);
			SoundEventManager.I.StopLoopNow (Manager.Instance.sfx_ambiance_street);
			sens = true;
			ballUp = false;
			n = 0;
			k = 0.2f;
			launchCadeau = false;

			if (Application.loadedLevelName.Equals ("Home")) 
			{
				// Shows progress toward the 100-coin gift price, e.g. Money 42 gives "42" over
				// "/100" on two lines.
				Menu.Instance.MODEv1.text = Manager.Instance.Money.val + "\n/100";
				Menu.Instance.PARAv1.text = Manager.Instance.Money.val + "\n/100";
				Menu.Instance.effectLight1.SetActive (false);
				Menu.Instance.cadeau.SetActive (false);

				// Same 100-coin threshold that clickOnCadeau checks: the Cad1 panels are the
				// not-enough state and the Cad2 panels the can-buy state, and exactly one of each
				// pair is active.
				if (Manager.Instance.Money.val < 100) {
					Menu.Instance.PARACad1.SetActive (true);
					Menu.Instance.PARACad2.SetActive (false);
					Menu.Instance.MODECad1.SetActive (true);
					Menu.Instance.MODECad2.SetActive (false);
				} else {
					Menu.Instance.PARACad1.SetActive (false);
					Menu.Instance.PARACad2.SetActive (true);
					Menu.Instance.MODECad1.SetActive (false);
					Menu.Instance.MODECad2.SetActive (true);
				}
				if (Manager.Instance.Music.val) {
					SoundEventManager.I.PlayLoop (Manager.Instance.music_menu);
				}

				// Set to true on every Home start, whatever value was stored before.
				Manager.Instance.basketballBool.val = true;
				Menu.Instance.CheckMusic.SetActive (Manager.Instance.Music.val);
				Menu.Instance.CheckSon.SetActive (Manager.Instance.Son.val);
				// The money text is built once into moneyString and copied to all four labels so
				// they match.
				Manager.Instance.moneyString = Manager.Instance.Money.val.ToString ();
				Menu.Instance.ModeMSTRv1.GetComponent<Text> ().text = Manager.Instance.moneyString;
				Menu.Instance.SetMSTRv1.GetComponent<Text> ().text = Manager.Instance.moneyString;
				Menu.Instance.ModeMSTRv2.GetComponent<Text> ().text = Manager.Instance.moneyString;
				Menu.Instance.SetMSTRv2.GetComponent<Text> ().text = Manager.Instance.moneyString;

				Manager.Instance.choixFait = false;
			}
		} else if (choiceButton.gameObject.name.Equals ("ChangeSettings") && Application.loadedLevelName.Equals ("Ingame")) {
			// world1bool is set by clickOnPalier and world2bool by clickOnFree and clickOnDefi, so
			// the ambience loop follows the mode that was launched; nothing plays when sound is
			// off.
			if (Manager.Instance.Son.val) {
				if (Manager.Instance.world1bool) {
					SoundEventManager.I.PlayLoop (Manager.Instance.sfx_ambiance_street);
				} else if (Manager.Instance.world2bool) {
					SoundEventManager.I.PlayLoop (Manager.Instance.sfx_ambiance);
				}
			}
			// Clearing escSombre lets Escape handling run again; the lines below hide every piece
			// of the dark gift overlay.
			Manager.Instance.escSombre = false;
			// The coroutine deactivates okButton after 0.2 s, while the enabled flags below turn
			// its image and button off at once.
			StartCoroutine (disparitionButtonOK ());
			CanvasInGame.Instance.sombre.GetComponent<Image> ().enabled = false;
			CanvasInGame.Instance.sombre.GetComponent<Button> ().enabled = false;
			CanvasInGame.Instance.cadreBallName.GetComponent<Image> ().enabled = false;
			CanvasInGame.Instance.okButton.GetComponent<Image> ().enabled = false;
			CanvasInGame.Instance.okButton.GetComponent<Button> ().enabled = false;
			CanvasInGame.Instance.okText.GetComponent<Text> ().enabled = false;
			CanvasInGame.Instance.ballName.GetComponent<Text> ().enabled = false;
			CanvasInGame.Instance.effectLight1.SetActive (false);
			CanvasInGame.Instance.cadeau.SetActive (false);
			CanvasInGame.Instance.GJSTRv1.text = Manager.Instance.Money.val.ToString();
		}
	}

	/// <summary>
	/// Update this instance.
	/// </summary>
	void Update () 
	{

		// Home popups on the "UIGestion" instance; the game-center, rating and video animations
		// all step the same instance counter n.
		if (choiceButton.gameObject.name.Equals ("UIGestion") && Application.loadedLevelName.Equals ("Home")) 
		{
			// Pop-in: scale is 0.1·n, so n running 0,1,…,10 gives 0 to 1.0 over eleven frames; on
			// the frame with n == 10 it resets n and clears gameCenterIsClicked, leaving the popup
			// at full size.
			if (gameCenterIcnUp && gameCenterIsClicked) 
			{
				Menu.Instance.gameCenterPopUp.SetActive (true);
				Menu.Instance.gameCenterPopUp.transform.localScale = new Vector3 (0.1f * n, 0.1f * n, 0.1f * n);
				// The backdrop appears on the first frame of the pop-in, and arrierePlanUp tells
				// the Escape handler that a backdrop is showing.
				if (n == 0) {
					Menu.Instance.arrierePlan.SetActive (true);
					Manager.Instance.arrierePlanUp = true;
				}
				if (n < 10) {
					n++;
				} else {
					n = 0;
					gameCenterIsClicked = false;
				}
			} else if (!gameCenterIcnUp && gameCenterIsClicked) 
			{
				Menu.Instance.gameCenterPopUp.SetActive (true);
				Menu.Instance.gameCenterPopUp.transform.localScale = new Vector3 (1f - (0.1f * n), 1f - (0.1f * n), 1f - (0.1f * n));
				if (n < 10) {
					n++;
				} else {
					n = 0;
					gameCenterIsClicked = false;
					Menu.Instance.arrierePlan.SetActive (false);
					Manager.Instance.arrierePlanUp = false;
				}
			}

			// Runs only while askvalue is true; setting it false at n == 10 ends the pop-in and
			// leaves the dialog at full size. ask4Rate marks the dialog as open for the Escape
			// handler.
			if (Manager.Instance.ask4RateIsUp == true && Manager.Instance.askvalue.val == true && Manager.Instance.noAsk.val == false) {
				Menu.Instance.ask4RatePopUp.SetActive (true);
				Menu.Instance.ask4RatePopUp.transform.localScale = new Vector3 (0.1f * n, 0.1f * n, 0.1f * n);
				if (n < 10) {
					if (n == 0) {
						Menu.Instance.arrierePlan.SetActive (true);
						Manager.Instance.arrierePlanUp = true;
					}
					ask4Rate = true;
					n++;
				} else {
					n = 0;
					Manager.Instance.askRateUp = true;
					Manager.Instance.askvalue.val = false;
				}
			} else if (Manager.Instance.ask4RateIsUp == false && Manager.Instance.askvalue.val == true) {
				Menu.Instance.ask4RatePopUp.SetActive (true);
				Menu.Instance.ask4RatePopUp.transform.localScale = new Vector3 (1f - (0.1f * n), 1f - (0.1f * n), 1f - (0.1f * n));
				if (n < 10) {
					n++;
					ask4Rate = false;
				} else {
					n = 0;
					Manager.Instance.askRateUp = false;
					Manager.Instance.askvalue.val = false;
					Menu.Instance.arrierePlan.SetActive (false);
					Manager.Instance.arrierePlanUp = false;
				}
			}

			// clickOnPopUpVideo sets both flags true for this pop-in; both are cleared at n == 10,
			// and videoIcnUp stays true to mark the popup as open.
			if (Manager.Instance.videoPopUp == true && Manager.Instance.videoClickWait == true) {
				if (Application.loadedLevelName.Equals ("Home")) {
					Menu.Instance.popUpVideo.SetActive (true);
					Menu.Instance.popUpVideo.transform.localScale = new Vector3 (0.1f * n, 0.1f * n, 0.1f * n);
					if (n < 10) {
						if (n == 0) {
							Menu.Instance.arrierePlan.SetActive (true);
							Manager.Instance.arrierePlanUp = true;
						}
						videoIcnUp = true;
						n++;
					} else {
						n = 0;
						Manager.Instance.videoPopUp = false;
						Manager.Instance.videoClickWait = false;
					}
				}
			} else if (Manager.Instance.videoPopUp == false && Manager.Instance.videoClickWait == true
			           && Application.loadedLevelName.Equals ("Home")) {
				Menu.Instance.popUpVideo.SetActive (true);
				Menu.Instance.popUpVideo.transform.localScale = new Vector3 (1f - (0.1f * n), 1f - (0.1f * n), 1f - (0.1f * n));
				if (n < 10) {
					videoIcnUp = false;
					n++;
				} else {
					n = 0;
					Manager.Instance.videoPopUp = false;
					Manager.Instance.videoClickWait = false;
					Menu.Instance.arrierePlan.SetActive (false);
					Manager.Instance.arrierePlanUp = false;
					videoIcnUp = false;
				}
			}
		}

		// In-game video popup, checked on every instance whatever the name of its button; unlike
		// the Home version, the backdrop is turned on at the end of the pop-in rather than at its
		// start.
		if (Manager.Instance.videoPopUp == true && Manager.Instance.videoClickWait == true) {
			if (Application.loadedLevelName.Equals ("Ingame")) {
				CanvasInGame.Instance.popUpVideo.SetActive (true);
				CanvasInGame.Instance.popUpVideo.transform.localScale = new Vector3 (0.1f * n, 0.1f * n, 0.1f * n);
				if (n < 10) {
					videoIcnUp = true;
					n++;
				} else {
					n = 0;
					Manager.Instance.videoPopUp = false;
					Manager.Instance.videoClickWait = false;
					CanvasInGame.Instance.arrierePlan.SetActive (true);
					Manager.Instance.arrierePlanUp = true;
				}
			}
		} else if (Manager.Instance.videoPopUp == false && Manager.Instance.videoClickWait == true
				   && Application.loadedLevelName.Equals("Ingame")) {
			CanvasInGame.Instance.popUpVideo.SetActive (true);
			CanvasInGame.Instance.popUpVideo.transform.localScale = new Vector3 (1f - (0.1f * n), 1f - (0.1f * n), 1f - (0.1f * n));
			if (n < 10) {
				n++;
				videoIcnUp = false;
			} else {
				n = 0;
				Manager.Instance.videoPopUp = false;
				Manager.Instance.videoClickWait = false;
				CanvasInGame.Instance.arrierePlan.SetActive (false);
				Manager.Instance.arrierePlanUp = false;
			}
		}

		// Gift stages on the "Sombre" instance, in order: pop-in while cadeauClicked is set,
		// bobbing once cadeauFinish is set, the spin after clickOnLaunchCadeau sets launchCadeau,
		// then the reveal while ballUp is set. Nothing here runs once animationEnded is true.
		if (choiceButton.gameObject.name.Equals ("Sombre") && Application.loadedLevelName.Equals ("Home")) 
		{
			if (!animationEnded) 
			{
				if (cadeauClicked && !cadeauFinish) 
				{
					Menu.Instance.cadeau.SetActive (true);
					Menu.Instance.cadeau.transform.localScale = new Vector3 (0.1f * n, 0.1f * n, 0.1f * n);
					if (n < 10) {
						n++;
					} else {
						n = 0;
						cadeauFinish = true;
					}
				}
				if (!launchCadeau && cadeauFinish) {
					// Bobbing moves "ensemble" along z at 80 units per second, using the frame
					// time held in animRefTimer; e.g. at 60 fps each frame moves about 1.33 units,
					// so a sweep from −20 to +20 takes about half a second.
					if (Menu.Instance.ensemble.transform.position.z < 20 && sens == true) {
						Menu.Instance.ensemble.transform.position = new Vector3 (Menu.Instance.ensemble.transform.position.x,
							Menu.Instance.ensemble.transform.position.y,
							Menu.Instance.ensemble.transform.position.z + (80f * (Time.time - animRefTimer)));
					} else if (Menu.Instance.ensemble.transform.position.z > -20 && sens == false) {
						Menu.Instance.ensemble.transform.position = new Vector3 (Menu.Instance.ensemble.transform.position.x,
							Menu.Instance.ensemble.transform.position.y,
							Menu.Instance.ensemble.transform.position.z - (80f * (Time.time - animRefTimer)));
					} else {
						// Past a bound, this frame only flips the direction and moves nothing.
						sens = sens ? false : true;
					}
				}
				if (launchCadeau) {

					if (choiceButton.gameObject.name.Equals ("Sombre")) {
						// The dark backdrop button is disabled so it cannot be clicked during the
						// spin, and each spin frame schedules its own delayed activation of the OK
						// button.
						choiceButton.gameObject.GetComponent<Button> ().enabled = false;
						StartCoroutine(apparitionButtonOK());					
					}
						// k drops by 10 per second from 0.2, the spin step 4.5·k degrees grows
						// each frame (−18° per frame at k = −4), and the scale 1 + k/8 shrinks
						// toward 0; at 60 fps k passes −8 after about 49 frames.
						k -= 10f * (Time.time - animRefTimer);
						Menu.Instance.cadeau.transform.Rotate (new Vector3 (0, 4.5f * k, 0));
						Menu.Instance.cadeau.transform.localScale = new Vector3 (1+(k/8.0f), 1+(k/8.0f), 1+(k/8.0f));
						// Below −8 the scale 1 + k/8 would turn negative, so the spin stops here
						// and ballUp hands over to RouletteEvent; k becomes 0 here and is set back
						// to 0.2 in clickOnEndAnimation.
						if (k < -8) {	
						launchCadeau = false;
									Menu.Instance.cadeau.gameObject.SetActive (true);

						ballUp = true;
						k = 0;
					}
				}

				// i is the static skin index drawn in clickOnCadeau; RouletteEvent is called every
				// frame until it clears ballUp.
				if (ballUp) {
					RouletteEvent (i);
				}
			}
		} else if (choiceButton.gameObject.name.Equals ("Sombre") && Application.loadedLevelName.Equals ("Ingame") && !animationEnded) {
			// In-game copy of the gift stages; bobbing here moves "ensemble" 1 unit per frame
			// rather than by elapsed time.
			if (cadeauClicked && !cadeauFinish) {
				CanvasInGame.Instance.cadeau.SetActive (true);
				CanvasInGame.Instance.cadeau.transform.localScale = new Vector3 (0.1f * n, 0.1f * n, 0.1f * n);
				if (n < 10) {
					n++;
				} else {
					n = 0;
					cadeauFinish = true;
				}
			}
			if (!launchCadeau && cadeauFinish) {
				if (CanvasInGame.Instance.ensemble.transform.position.z < 20 && sens == true) {
					CanvasInGame.Instance.ensemble.transform.position = new Vector3 (CanvasInGame.Instance.ensemble.transform.position.x,
						CanvasInGame.Instance.ensemble.transform.position.y,
						CanvasInGame.Instance.ensemble.transform.position.z + 1);
				} else if (CanvasInGame.Instance.ensemble.transform.position.z > -20 && sens == false) {
					CanvasInGame.Instance.ensemble.transform.position = new Vector3 (CanvasInGame.Instance.ensemble.transform.position.x,
						CanvasInGame.Instance.ensemble.transform.position.y,
						CanvasInGame.Instance.ensemble.transform.position.z - 1);
				} else {
					sens = sens ? false : true;
				}
			}
			// In-game spin, using the same k formula and stop bound of −8 as the Home spin above.
			if (launchCadeau) {
				if (choiceButton.gameObject.name.Equals ("Sombre")) {
					StartCoroutine(apparitionButtonOK());
					choiceButton.gameObject.GetComponent<Button> ().enabled = false;
				}
					StartCoroutine(apparitionButtonOK());
					k -= 10f * (Time.time - animRefTimer);
					CanvasInGame.Instance.cadeau.transform.Rotate (new Vector3 (0, 4.5f * k, 0));
					CanvasInGame.Instance.cadeau.transform.localScale = new Vector3 (1+(k/8.0f), 1+(k/8.0f), 1+(k/8.0f));
					if (k < -8) {
						launchCadeau = false;
						CanvasInGame.Instance.cadeau.gameObject.SetActive (true);

						ballUp = true;
						k = 0;
					}
				}

				if (ballUp) {
					RouletteEvent (i);
				}
			}

			// Escape is handled only when no transition from GEAnimation is running.
			if (GEAnimationIsEnded) {
				escGestionFenetresFunction ();
			}
			// Recorded after every step, so next frame Time.time − animRefTimer is the length of
			// that frame, which the bobbing and spin use.
			animRefTimer = Time.time;
	}
		
	public IEnumerator apparitionButtonOK()
	{
		// WaitForSeconds counts scaled time, so the OK button appears 0.2 s of game time after the
		// call.
		yield return new WaitForSeconds (0.2f);
		if (Application.loadedLevelName.Equals ("Ingame")) {
			CanvasInGame.Instance.okButton.SetActive (true);
		} else if (Application.loadedLevelName.Equals ("Home")) {
			Menu.Instance.okButton.SetActive (true);
		}
	}

	public IEnumerator disparitionButtonOK()
	{
		// Same 0.2 s delay as apparitionButtonOK, so a hide started after a show takes effect
		// last.
		yield return new WaitForSeconds (0.2f);
		if (Application.loadedLevelName.Equals ("Ingame")) {
			CanvasInGame.Instance.okButton.SetActive (false);
		} else if (Application.loadedLevelName.Equals ("Home")) {
			Menu.Instance.okButton.SetActive (false);
		}
	}

	/// <summary>
	/// Clicks the on pop up video.
	/// </summary>
	public void clickOnPopUpVideo()
	{
		// Both flags true select the video pop-in branch of Update for the current scene.
		Manager.Instance.videoPopUp = true;
		Manager.Instance.videoClickWait = true;
	}

	/// <summary>
	/// Clicks the on music.
	/// </summary>
	public void clickOnMusic()
	{
		// The saved flag is toggled first, so the checkbox, the menu loop and the tracked event
		// all follow the new value.
		Manager.Instance.Music.val = !Manager.Instance.Music.val;
		Menu.Instance.CheckMusic.SetActive (Manager.Instance.Music.val);
		if (Manager.Instance.Music.val) {
			SoundEventManager.I.PlayLoop (Manager.Instance.music_menu);
			PluginScript.Instance.track ("settings/music/on");
		} else {
			SoundEventManager.I.StopLoop (Manager.Instance.music_menu);
			PluginScript.Instance.track ("settings/music/off");
		}
	}

	/// <summary>
	/// Clicks the on son.
	/// </summary>
	public void clickOnSon()
	{
		// Only the flag and checkbox change here; the ambience loops read the flag when the
		// in-game "ChangeSettings" instance starts.
		Manager.Instance.Son.val = !Manager.Instance.Son.val;
		PluginScript.Instance.track("settings/sound/" + (Manager.Instance.Son.val == true ? "on" : "off"));
		Menu.Instance.CheckSon.SetActive (Manager.Instance.Son.val);
	}

	/// <summary>
	/// Clicks the on quit ask4 rate.
	/// </summary>
	public void clickOnQuitAsk4Rate()
	{
		// A game count on a multiple of 6 is moved off it, e.g. 12 becomes 13; the launch handlers
		// set askvalue when the count after a launch is a multiple of 6.
		if (Manager.Instance.nbrParties.val % 6 == 0) {
			Manager.Instance.nbrParties.val++;
		}
		// ask4RateIsUp false with askvalue true selects the shrinking branch of the rating dialog
		// in Update.
		Manager.Instance.ask4RateIsUp = false;
		Manager.Instance.askvalue.val = true;
	}

	/// <summary>
	/// Clicks the on quit video.
	/// </summary>
	public void clickOnQuitVideo()
	{
		// Selects the shrinking branch of the video popup in Update; for Home that branch also
		// needs the "UIGestion" instance.
		Manager.Instance.videoClickWait = true;
		Manager.Instance.videoPopUp = false;
	}

	/// <summary>
	/// Clicks the on play.
	/// </summary>
	public void clickOnPlay()
	{
		// Ignored while a transition from GEAnimation is running, so the navigation target is not
		// changed mid-move.
		if (GEAnimationIsEnded) {
			Manager.Instance.naviguer = Manager.uiNavigation.UIHomeToMode;
			choiceButton.GetComponent<UIGestion> ().changeUI ();
		}
	}

	/// <summary>
	/// G the E animation.
	/// </summary>
	/// <returns>The E animation.</returns>
	public static IEnumerator GEAnimation()
	{
		// Static and returns an IEnumerator, so it has effect only when passed to StartCoroutine;
		// it then closes the navigation gate for 1.05 s of scaled time.
		GEAnimationIsEnded = false;
		yield return new WaitForSeconds (1.05f);
		GEAnimationIsEnded = true;
	}

	/// <summary>
	/// Clicks the on home.
	/// </summary>
	public void clickOnHome()
	{
		if (GEAnimationIsEnded) {
			// The navigation value comes from the button's name; a button named anything other
			// than the three checked here goes back from the settings screen.
			if (choiceButton.name.Equals ("BackHomeButton")) {
				Manager.Instance.naviguer = Manager.uiNavigation.UIModeToHome;
			} else if (choiceButton.name.Equals ("NonButton")) {
				Manager.Instance.naviguer = Manager.uiNavigation.UIQuitterToHome;
			} else if (choiceButton.name.Equals ("HomefromGJ")) {
				Manager.Instance.naviguer = Manager.uiNavigation.UIGJToHome;
			}else {
				Manager.Instance.naviguer = Manager.uiNavigation.UIParametreToHome;
			}
			choiceButton.GetComponent<UIGestion> ().changeUI ();
		}
	}

	/// <summary>
	/// Clicks the on quit.
	/// </summary>
	public void clickOnQuit()
	{
		Application.Quit ();
	}

	/// <summary>
	/// Clicks the on game center.
	/// </summary>
	public void clickOnGameCenter()
	{
		// ableToClick is cleared so a second click does nothing until clickOnGCQuit sets it again.
		if (UIGestion.ableToClick == true) 
		{
			UIGestion.ableToClick = false;
			gameCenterIcnUp = true;
			gameCenterIsClicked = true;
			PluginScript.Instance.track ("home/gpgps");
		}
	}

	/// <summary>
	/// Clicks the on G cquit.
	/// </summary>
	public void clickOnGCQuit()
	{
		// gameCenterIsClicked true with gameCenterIcnUp false selects the game-center pop-out
		// branch of Update.
		UIGestion.ableToClick = true;
		gameCenterIcnUp = false;
		gameCenterIsClicked = true;
	}

	/// <summary>
	/// Clicks the on parametre.
	/// </summary>
	public void clickOnParametre()
	{
		// Acts only for the button named "BtnSetting" and only between transitions.
		if (GEAnimationIsEnded && choiceButton.name.Equals ("BtnSetting")) {
			Manager.Instance.naviguer = Manager.uiNavigation.UIHomeToParametre;
			choiceButton.GetComponent<UIGestion> ().changeUI ();
		}
	}

	/// <summary>
	/// Clicks the on palier.
	/// </summary>
	public void clickOnPalier()
	{
		// Launches the mode that sets world1bool, which later picks the street ambience in the
		// game scene.
		PluginScript.Instance.hidePub (0);
		Menu.Instance.bgPub.SetActive (false);
		Manager.Instance.world1bool = true;
		Manager.Instance.world2bool = false;
		SoundEventManager.I.StopLoop (Manager.Instance.music_menu);
		MovementPanier.vitessePanier = 0;
		// The game count is raised first, then tested: e.g. 5 becomes 6 and 6 % 6 == 0 sets
		// askvalue. A launch counter at 0 or 11 also matches and is raised to 1 or 12, so that
		// value does not match again.
		Manager.Instance.nbrParties.val++;
		if (Manager.Instance.nbrParties.val % 6 == 0 || Manager.Instance.nbrLancementPartie.val % 11 == 0) {
			if (Manager.Instance.nbrLancementPartie.val % 11 == 0) {
				Manager.Instance.nbrLancementPartie.val++;
			}
			Manager.Instance.askvalue.val = true;
		}
		// The statements after LoadLevel still run in this call, so the Menu overlay is hidden and
		// the mode is set in the same click.
		Application.LoadLevel ("Loading");
		Manager.Instance.escSombre = false;
		Menu.Instance.sombre.GetComponent<Image> ().enabled = false;
		StartCoroutine (disparitionButtonOK ());
		Menu.Instance.sombre.GetComponent<Button> ().enabled = false;
		Menu.Instance.cadreBallName.GetComponent<Image> ().enabled = false;
		Menu.Instance.okButton.GetComponent<Image> ().enabled = false;
		Menu.Instance.okButton.GetComponent<Button> ().enabled = false;
		Menu.Instance.okText.GetComponent<Text> ().enabled = false;
		Menu.Instance.ballName.GetComponent<Text> ().enabled = false;
		// Game time is set back to normal speed, so timed waits such as WaitForSeconds run at full
		// speed from here on.
		Time.timeScale = 1.0f;
		Manager.Instance.launchGame = true;

		// The multi flag picks between the two Palier modes; clickOnDefi does the same for the
		// Defi modes.
		if (Manager.Instance.multi) {
			Manager.Instance.actualMode = Manager.mode.MultiPalier;
		} else {
			Manager.Instance.actualMode = Manager.mode.SinglePalier;
		}
		PluginScript.Instance.track ("ingame/arcade");
	}

	/// <summary>
	/// Clicks the on free.
	/// </summary>
	public void clickOnFree()
	{
		// Same steps as clickOnPalier, but it sets world2bool and always selects the Free mode.
		PluginScript.Instance.hidePub (0);
		Menu.Instance.bgPub.SetActive (false);
		Manager.Instance.world2bool = true;
		Manager.Instance.world1bool = false;
		SoundEventManager.I.StopLoop (Manager.Instance.music_menu);
		MovementPanier.vitessePanier = 0;
		Manager.Instance.nbrParties.val++;
		if (Manager.Instance.nbrParties.val % 6 == 0 || Manager.Instance.nbrLancementPartie.val % 11 == 0) {
			if (Manager.Instance.nbrLancementPartie.val % 11 == 0) {
				Manager.Instance.nbrLancementPartie.val++;
			}
			Manager.Instance.askvalue.val = true;
		}
		Application.LoadLevel ("Loading");
		Manager.Instance.escSombre = false;
		StartCoroutine (disparitionButtonOK());
		Menu.Instance.sombre.GetComponent<Image> ().enabled = false;
		Menu.Instance.sombre.GetComponent<Button> ().enabled = false;
		Menu.Instance.cadreBallName.GetComponent<Image> ().enabled = false;
		Menu.Instance.okButton.GetComponent<Image> ().enabled = false;
		Menu.Instance.okButton.GetComponent<Button> ().enabled = false;
		Menu.Instance.okText.GetComponent<Text> ().enabled = false;
		Menu.Instance.ballName.GetComponent<Text> ().enabled = false;
		Time.timeScale = 1.0f;
		Manager.Instance.launchGame = true;
		Manager.Instance.actualMode = Manager.mode.Free;
		PluginScript.Instance.track ("ingame/free");
	}

	/// <summary>
	/// Clicks the on defi.
	/// </summary>
	public void clickOnDefi()
	{
		// Same steps as clickOnPalier with world2bool, but it hides the overlay before counting
		// the game; the multi flag picks between the two Defi modes.
		PluginScript.Instance.hidePub (0);
		Menu.Instance.bgPub.SetActive (false);
		Manager.Instance.world2bool = true;
		Manager.Instance.world1bool = false;
		SoundEventManager.I.StopLoop (Manager.Instance.music_menu);
		MovementPanier.vitessePanier = 0;
		Manager.Instance.escSombre = false;
		StartCoroutine(disparitionButtonOK());
		Menu.Instance.sombre.GetComponent<Image> ().enabled = false;
		Menu.Instance.sombre.GetComponent<Button> ().enabled = false;
		Menu.Instance.cadreBallName.GetComponent<Image> ().enabled = false;
		Menu.Instance.okButton.GetComponent<Image> ().enabled = false;
		Menu.Instance.okButton.GetComponent<Button> ().enabled = false;
		Menu.Instance.okText.GetComponent<Text> ().enabled = false;
		Menu.Instance.ballName.GetComponent<Text> ().enabled = false;
		Manager.Instance.nbrParties.val++;
		if (Manager.Instance.nbrParties.val % 6 == 0 || Manager.Instance.nbrLancementPartie.val % 11 == 0) {
			if (Manager.Instance.nbrLancementPartie.val % 11 == 0) {
				Manager.Instance.nbrLancementPartie.val++;
			}
			Manager.Instance.askvalue.val = true;
		}
		Application.LoadLevel ("Loading");
		Time.timeScale = 1.0f;
		Manager.Instance.launchGame = true;

		if (Manager.Instance.multi) {
			Manager.Instance.actualMode = Manager.mode.MultiDefi;
		} else {
			Manager.Instance.actualMode = Manager.mode.SingleDefi;
		}
		PluginScript.Instance.track ("ingame/challenge");
	}

	/// <summary>
	/// ESCs the gestion fenetres function.
	/// </summary>
	public void escGestionFenetresFunction()
	{
		// In the game scene, Escape closes only the video popup, and only when the GJ screen, the
		// backdrop and the video popup are all up.
		if (Application.loadedLevelName.Equals ("Ingame") && Input.GetKeyDown(KeyCode.Escape)) {
			if (CanvasInGame.Instance.isGoodJob == true && Manager.Instance.arrierePlanUp == true && videoIcnUp == true) {
				clickOnQuitVideo ();
			}
		}
		if (GEAnimationIsEnded && choiceButton.name.Equals ("UIGestion") && Input.GetKeyDown (KeyCode.Escape)) 
		{			
			// escSombre is set by popupCadeau while the gift overlay is showing, so Escape does
			// nothing until that overlay is closed.
			if (!Manager.Instance.escSombre)
			{
				// With the backdrop up, every open popup is closed in the same key press; without
				// it, only the first match in the order video, game center, rating is closed.
				if (Manager.Instance.arrierePlanUp == true)
				{
					if (videoIcnUp) {
						clickOnQuitVideo ();
					}
					if (ask4Rate) 
					{
						clickOnQuitAsk4Rate ();
					}
					if (gameCenterIcnUp) 
					{
						clickOnGCQuit ();
					}
				}
				else if (videoIcnUp) 
				{
					clickOnQuitVideo ();
				}
				else if (gameCenterIcnUp) 
				{
					clickOnGCQuit ();
				} 
				else if (ask4Rate) 
				{
					clickOnQuitAsk4Rate ();
				} 
				else 
				{
					// Escape with no popup open reverses the last move: settings or mode screen
					// back to home, home to the quit screen, and quit screen back to home. Any
					// other value, such as UIGJToHome, is left as it is before ESCchangeUI runs.
					flag = false;
					if (Manager.Instance.naviguer.Equals (Manager.uiNavigation.UIHomeToParametre)) {
						Manager.Instance.naviguer = Manager.uiNavigation.UIParametreToHome;
					} else if (Manager.Instance.naviguer.Equals (Manager.uiNavigation.UIHomeToMode)) {
						Manager.Instance.naviguer = Manager.uiNavigation.UIModeToHome;
					} else if (Manager.Instance.naviguer.Equals (Manager.uiNavigation.UIQuitterToHome) || 
						Manager.Instance.naviguer.Equals(Manager.uiNavigation.UIParametreToHome) || 
						Manager.Instance.naviguer.Equals(Manager.uiNavigation.UIModeToHome)) {
						Manager.Instance.naviguer = Manager.uiNavigation.UIHomeToQuitter;
					} else if (Manager.Instance.naviguer.Equals (Manager.uiNavigation.UIHomeToQuitter)) {
						Manager.Instance.naviguer = Manager.uiNavigation.UIQuitterToHome;
					}
					choiceButton.GetComponent<UIGestion> ().ESCchangeUI ();
				}
			}
		}
	}

	/// <summary>
	/// Clicks the on cadeau.
	/// </summary>
	public void clickOnCadeau()
	{
		// The dark backdrop button and "ensemble" are turned on even when the purchase check below
		// fails.
		Manager.Instance.isClickedOnCadeau = true;
		if (Application.loadedLevelName.Equals ("Home")) {
			Menu.Instance.sombre.GetComponent<Button> ().enabled = true;

			cadeauUp = true;
			Menu.Instance.ensemble.SetActive (true);

			// A purchase needs at least 100 coins and no loaded skin; skinLoad stays true until
			// RouletteEvent or clickOnEndAnimation clears it. E.g. 250 becomes 150 and the
			// not-enough block is skipped, while 150 becomes 50 and runs it.
			if (!skinLoad && Manager.Instance.Money.val >= 100) {
				Manager.Instance.Money.val -= 100;
				// With less than 100 coins left, the not-enough panels show the new balance, and
				// the current navigation picks which screen to move to.
				if (Manager.Instance.Money.val < 100) {
					PluginScript.Instance.track ("gift/notenough");
					Menu.Instance.PARACad1.SetActive (true);
					Menu.Instance.MODECad1.SetActive (true);
					Menu.Instance.MODEv1.text = Manager.Instance.Money.val + "\n/100";
					Menu.Instance.PARAv1.text = Manager.Instance.Money.val + "\n/100";
					if (GEAnimationIsEnded) {
						Menu.Instance.PARACad2.SetActive (false);
						Menu.Instance.MODECad2.SetActive (false);
						if (Manager.Instance.naviguer.Equals (Manager.uiNavigation.UIModeToHome) || Manager.Instance.naviguer.Equals (Manager.uiNavigation.UIParametreToHome)
							|| Manager.Instance.naviguer.Equals (Manager.uiNavigation.UIQuitterToHome)) {
							choiceButton.gameObject.GetComponent<UIGestion> ().moveUI (Menu.Instance.HOME);
						}
						if (Manager.Instance.naviguer.Equals (Manager.uiNavigation.UIHomeToMode)) {
							choiceButton.gameObject.GetComponent<UIGestion> ().moveUI (Menu.Instance.MODECad1);
							// An offset of 3000 pushes the settings panel off to the side while
							// the mode panel sits at 0; the settings branch below swaps the two.
							Menu.Instance.ParaNotEnough.transform.GetComponent<RectTransform> ().offsetMin = new Vector2 (3000, -50);
							Menu.Instance.ParaNotEnough.transform.GetComponent<RectTransform> ().offsetMax = new Vector2 (3000, 50);
							Menu.Instance.ModeNotEnough.transform.GetComponent<RectTransform> ().offsetMin = new Vector2 (0, -50);
							Menu.Instance.ModeNotEnough.transform.GetComponent<RectTransform> ().offsetMax = new Vector2 (0, 50);
						}
						if (Manager.Instance.naviguer.Equals (Manager.uiNavigation.UIHomeToParametre)) {
							choiceButton.gameObject.GetComponent<UIGestion> ().moveUI (Menu.Instance.PARACad1);
							Menu.Instance.ParaNotEnough.transform.GetComponent<RectTransform> ().offsetMin = new Vector2 (0, -50);
							Menu.Instance.ParaNotEnough.transform.GetComponent<RectTransform> ().offsetMax = new Vector2 (0, 50);
							Menu.Instance.ModeNotEnough.transform.GetComponent<RectTransform> ().offsetMin = new Vector2 (3000, -50);
							Menu.Instance.ModeNotEnough.transform.GetComponent<RectTransform> ().offsetMax = new Vector2 (3000, 50);
						}
					}
				}
				Manager.Instance.moneyString = Manager.Instance.Money.val.ToString ();
				Menu.Instance.ModeMSTRv1.GetComponent<Text> ().text = Manager.Instance.moneyString;
				Menu.Instance.SetMSTRv1.GetComponent<Text> ().text = Manager.Instance.moneyString;
				Menu.Instance.ModeMSTRv2.GetComponent<Text> ().text = Manager.Instance.moneyString;
				Menu.Instance.SetMSTRv2.GetComponent<Text> ().text = Manager.Instance.moneyString;
				// The "v2" labels belong to the can-buy panels, so they always show the full price
				// as "100" over "/100".
				Menu.Instance.MODEv2.text = "100" + "\n/100";
				Menu.Instance.PARAv2.text = "100" + "\n/100";

				// Random.value is in [0,1]; the modulo folds the 7 that exactly 1.0 gives back onto
				// the draws 0–6 that the branches handle.
				i = ((int)(UnityEngine.Random.value*7.0f) % 7);
				skinLoad = true;
				popupCadeau ();
			}
		} else if (Application.loadedLevelName.Equals ("Ingame")) {
			CanvasInGame.Instance.sombre.GetComponent<Button> ().enabled = true;

			CanvasInGame.Instance.ensemble.SetActive (true);
			if (!skinLoad && Manager.Instance.Money.val >= 100) {
				Manager.Instance.Money.val -= 100;
				// In-game copy of the not-enough switch, with a single GJ panel pair instead of
				// the Home screens.
				if (Manager.Instance.Money.val < 100) {
					CanvasInGame.Instance.GJCad1.SetActive (true);
					CanvasInGame.Instance.GJCad2.SetActive (false);
					PluginScript.Instance.track ("gift/notenough");
					CanvasInGame.Instance.GJv1.text = Manager.Instance.Money.val + "\n/100";
					choiceButton.gameObject.GetComponent<UIGestion> ().moveUI (CanvasInGame.Instance.GJCad1);
				}
				Manager.Instance.moneyString = Manager.Instance.Money.val.ToString ();
				CanvasInGame.Instance.GJSTRv1.text = Manager.Instance.moneyString;
				CanvasInGame.Instance.GJSTRv2.text = Manager.Instance.moneyString;
				CanvasInGame.Instance.GJv1.text = Manager.Instance.Money.val + "\n/100";
				CanvasInGame.Instance.GJv2.text = "100" + "\n/100";
				// Same draw as on Home: an index from 0 to 6 that RouletteEvent and
				// clickOnEndAnimation read from the static field.
				i = ((int)(UnityEngine.Random.value*7.0f) % 7);
				skinLoad = true;
				popupCadeau ();
			}
		}
	}

	/// <summary>
	/// Clicks the on end animation.
	/// </summary>
	public void clickOnEndAnimation()
	{
		// isClickedOnCadeau is cleared on every call, but the rest runs only after RouletteEvent
		// has set animationEnded.
		Manager.Instance.isClickedOnCadeau = false;
		if (animationEnded && Application.loadedLevelName.Equals ("Home")) {
			// Offers another gift only when the balance still reaches the 100-coin price.
			if (Manager.Instance.Money.val >= 100) {
				Menu.Instance.PARACad1.SetActive (false);
				Menu.Instance.PARACad2.SetActive (true);
				Menu.Instance.MODECad1.SetActive (false);
				Menu.Instance.MODECad2.SetActive (true);
			}
			cadeauUp = false;
			Menu.Instance.ensemble.SetActive (false);
			Menu.Instance.cadeau.SetActive (false);
			Manager.Instance.escSombre = false;
			StartCoroutine(disparitionButtonOK());
			Menu.Instance.sombre.GetComponent<Image> ().enabled = false;
			Menu.Instance.sombre.GetComponent<Button> ().enabled = false;
			Menu.Instance.cadreBallName.GetComponent<Image> ().enabled = false;
			Menu.Instance.okButton.GetComponent<Image> ().enabled = false;
			Menu.Instance.okButton.GetComponent<Button> ().enabled = false;
			Menu.Instance.okText.GetComponent<Text> ().enabled = false;
			Menu.Instance.ballName.GetComponent<Text> ().enabled = false;
			// Returns the gift flow to its first stage, as in Start, so the next purchase replays
			// pop-in, bobbing, spin and reveal.
			animationEnded = false;
			skinLoad = false;
			cadeauClicked = false;
			cadeauFinish = false;
			sens = true;
			ballUp = false;
			Menu.Instance.effectLight1.SetActive (false);
		
			// The revealed ball is hidden by zero scale, with the same index-to-object mapping as
			// RouletteEvent, e.g. 2 is pool, 3 is golf and 4 is foot.
			if (i == 0) {
				Menu.Instance.baseBall.transform.localScale = new Vector3 (0, 0, 0);
			} else if (i == 1) {
				Menu.Instance.bowling.transform.localScale = new Vector3 (0, 0, 0);
			} else if (i == 4) {
				Menu.Instance.foot.transform.localScale = new Vector3 (0, 0, 0); 
			} else if (i == 3) {
				Menu.Instance.golf.transform.localScale = new Vector3 (0, 0, 0);
			} else if (i == 2) {
				Menu.Instance.pool.transform.localScale = new Vector3 (0, 0, 0);
			} else if (i == 5) {
				Menu.Instance.tennis.transform.localScale = new Vector3 (0, 0, 0);
			} else if (i == 6) {
				Menu.Instance.volleyBall.transform.localScale = new Vector3 (0, 0, 0);
			}

			// The index is shifted by one into the skin enum, so draws 0 to 6 give values 1 to 7;
			// e.g. i = 3 shows the golf object and stores value 4.
			Manager.Instance.chooseSkin.val = (Manager.skin)(i+1);
			SkinAnim.changeSkinBall ();

			// n, k and launchCadeau return to their start values so the next spin starts from k =
			// 0.2.
			n = 0;
			k = 0.2f;
			launchCadeau = false;
		} else if (animationEnded && Application.loadedLevelName.Equals ("Ingame")) {
			// In-game copy of the close step, which also refreshes the GJ money label first.
			CanvasInGame.Instance.GJSTRv2.text = Manager.Instance.Money.val.ToString();
			CanvasInGame.Instance.ensemble.SetActive (false);
			Manager.Instance.escSombre = false;
			StartCoroutine(disparitionButtonOK());
			CanvasInGame.Instance.sombre.GetComponent<Image> ().enabled = false;
			CanvasInGame.Instance.sombre.GetComponent<Button> ().enabled = false;
			CanvasInGame.Instance.cadreBallName.GetComponent<Image> ().enabled = false;
			CanvasInGame.Instance.okButton.GetComponent<Image> ().enabled = false;
			CanvasInGame.Instance.okButton.GetComponent<Button> ().enabled = false;
			CanvasInGame.Instance.okText.GetComponent<Text> ().enabled = false;
			CanvasInGame.Instance.ballName.GetComponent<Text> ().enabled = false;
			animationEnded = false;
			skinLoad = false;
			cadeauClicked = false;
			cadeauFinish = false;
			sens = true;
			ballUp = false;
			CanvasInGame.Instance.effectLight1.SetActive (false);

			if (i == 0) {
				CanvasInGame.Instance.baseBall.transform.localScale = new Vector3 (0, 0, 0);
			} else if (i == 1) {
				CanvasInGame.Instance.bowling.transform.localScale = new Vector3 (0, 0, 0);
			} else if (i == 4) {
				CanvasInGame.Instance.foot.transform.localScale = new Vector3 (0, 0, 0); 
			} else if (i == 3) {
				CanvasInGame.Instance.golf.transform.localScale = new Vector3 (0, 0, 0);
			} else if (i == 2) {
				CanvasInGame.Instance.pool.transform.localScale = new Vector3 (0, 0, 0);
			} else if (i == 5) {
				CanvasInGame.Instance.tennis.transform.localScale = new Vector3 (0, 0, 0);
			} else if (i == 6) {
				CanvasInGame.Instance.volleyBall.transform.localScale = new Vector3 (0, 0, 0);
			}

			Manager.Instance.chooseSkin.val = (Manager.skin)(i + 1);
			SkinAnim.changeSkinBall ();

			n = 0;
			k = 0.2f;
			launchCadeau = false;
		}
	}

	/// <summary>
	/// Popups the cadeau.
	/// </summary>
	public void popupCadeau()
	{
		PluginScript.Instance.track ("gift/open");
		// cadeauClicked starts the gift pop-in in the Update of the "Sombre" instance, and
		// escSombre blocks Home Escape handling until the overlay is closed.
		cadeauClicked = true;
		if (Application.loadedLevelName.Equals ("Home")) {
			Menu.Instance.sombre.gameObject.SetActive (true);
			Manager.Instance.escSombre = true;
			Menu.Instance.sombre.GetComponent<Image> ().enabled = true;
			Menu.Instance.okButton.GetComponent<Image> ().enabled = true;
			Menu.Instance.okButton.GetComponent<Button> ().enabled = true;
			Menu.Instance.okText.GetComponent<Text> ().enabled = true;
		} else if (Application.loadedLevelName.Equals ("Ingame")) {
			CanvasInGame.Instance.sombre.gameObject.SetActive (true);
			Manager.Instance.escSombre = true;
			CanvasInGame.Instance.sombre.GetComponent<Image> ().enabled = true;
			CanvasInGame.Instance.sombre.GetComponent<Button> ().enabled = true;
			CanvasInGame.Instance.okButton.GetComponent<Image> ().enabled = true;
			CanvasInGame.Instance.okButton.GetComponent<Button> ().enabled = true;
			CanvasInGame.Instance.okText.GetComponent<Text> ().enabled = true;
		}
	}

	/// <summary>
	/// Clicks the on launch cadeau.
	/// </summary>
	public void clickOnLaunchCadeau()
	{
		// After the reveal has ended, a click no longer starts the spin again.
		if (!animationEnded) {
			launchCadeau = true;
		}
	}

	private void skinAchievement()
	{
		// Called only from RouletteEvent when a skin's unlocked flag is still false, so each skin
		// adds one to the count the first time it is won.
		Manager.Instance.achievSkin.val++;
	}

	/// <summary>
	/// Roulettes the event.
	/// </summary>
	/// <param name="i">The index.</param>
	private void RouletteEvent(int i)
	{
		// Each branch grows the drawn ball with scale 2·n, from 0 to 20 over eleven frames; on the
		// last frame it plays the skin sound, turns on the light and sets animationEnded, which
		// stops the gift block of Update.
		if (Application.loadedLevelName.Equals ("Home")) {
			// The text is set again on every reveal frame, from the same i + 1 value that
			// clickOnEndAnimation stores as the skin.
			UIText.descrBall (i + 1);
			if (i == 0) {
				Menu.Instance.baseBall.SetActive (true);
				Menu.Instance.baseBall.transform.localScale = new Vector3 (2 * n, 2 * n, 2 * n);

				if (n < 10) {
					n++;
				} else {
					if (Manager.Instance.Son.val) {
						SoundEventManager.I.Play (Manager.Instance.sfx_skin);
					}
					n = 0;
					meshRendererUp = true;
					Menu.Instance.effectLight1.SetActive (true);
					animationEnded = true;
					ballUp = false;
				}
				// Checked on every reveal frame, but the flag is set true on the first pass, so
				// the count rises only once.
				if (!Manager.Instance.baseballBool.val) 
				{
					meshRendererUp = true;
					Manager.Instance.baseballBool.val = true;
					skinAchievement ();
				}
			} else if (i == 1) {
				Menu.Instance.bowling.SetActive (true);
				Menu.Instance.bowling.transform.localScale = new Vector3 (2 * n, 2 * n, 2 * n);

				if (n < 10) {
					n++;
				} else {
					if (Manager.Instance.Son.val) {
						SoundEventManager.I.Play (Manager.Instance.sfx_skin);
					}
					meshRendererUp = true;
					n = 0;
					Menu.Instance.effectLight1.SetActive (true);
					animationEnded = true;
					ballUp = false;
				}
				if (!Manager.Instance.bowlingballBool.val) 
				{
					meshRendererUp = true;
					Manager.Instance.bowlingballBool.val = true;
					skinAchievement ();
				}
			} else if (i == 4) {
				Menu.Instance.foot.SetActive (true);
				Menu.Instance.foot.transform.localScale = new Vector3 (2 * n, 2 * n, 2 * n);

				if (n < 10) {
					n++;
				} else {
					if (Manager.Instance.Son.val) {
						SoundEventManager.I.Play (Manager.Instance.sfx_skin);
					}
					meshRendererUp = true;
					n = 0;
					Menu.Instance.effectLight1.SetActive (true);
					animationEnded = true;
					ballUp = false;
				}
				if (!Manager.Instance.football.val) 
				{
					meshRendererUp = true;
					Manager.Instance.football.val = true;
					skinAchievement ();
				}
			} else if (i == 3) {
				Menu.Instance.golf.SetActive (true);
				Menu.Instance.golf.transform.localScale = new Vector3 (2 * n, 2 * n, 2 * n);

				if (n < 10) {
					n++;
				} else {
					if (Manager.Instance.Son.val) {
						SoundEventManager.I.Play (Manager.Instance.sfx_skin);
					}
					meshRendererUp = true;
					n = 0;
					Menu.Instance.effectLight1.SetActive (true);
					animationEnded = true;
					ballUp = false;
				}
				if (!Manager.Instance.golfball.val) 
				{
					meshRendererUp = true;
					Manager.Instance.golfball.val = true;
					skinAchievement ();
				}
			} else if (i == 2) {
				Menu.Instance.pool.SetActive (true);
				Menu.Instance.pool.transform.localScale = new Vector3 (2 * n, 2 * n, 2 * n);

				if (n < 10) {
					n++;
				} else {
					if (Manager.Instance.Son.val) {
						SoundEventManager.I.Play (Manager.Instance.sfx_skin);
					}
					meshRendererUp = true;
					n = 0;
					Menu.Instance.effectLight1.SetActive (true);
					animationEnded = true;
					ballUp = false;
				}
				if (!Manager.Instance.poolball.val) 
				{
					meshRendererUp = true;
					Manager.Instance.poolball.val = true;
					skinAchievement ();
				}
			} else if (i == 5) {
				Menu.Instance.tennis.SetActive (true);
				Menu.Instance.tennis.transform.localScale = new Vector3 (2 * n, 2 * n, 2 * n);

				if (n < 10) {
					n++;
				} else {
					if (Manager.Instance.Son.val) {
						SoundEventManager.I.Play (Manager.Instance.sfx_skin);
					}
					meshRendererUp = true;
					n = 0;
					Menu.Instance.effectLight1.SetActive (true);
					animationEnded = true;
					ballUp = false;
				}
				if (!Manager.Instance.tennisball.val) 
				{
					meshRendererUp = true;
					Manager.Instance.tennisball.val = true;
					skinAchievement ();
				}
			} else if (i == 6) {
				Menu.Instance.volleyBall.SetActive (true);
				Menu.Instance.volleyBall.transform.localScale = new Vector3 (2 * n, 2 * n, 2 * n);

				if (n < 10) {
					n++;
				} else {
					if (Manager.Instance.Son.val) {
						SoundEventManager.I.Play (Manager.Instance.sfx_skin);
					}
					meshRendererUp = true;
					n = 0;
					Menu.Instance.effectLight1.SetActive (true);
					animationEnded = true;
					ballUp = false;
				}
				if (!Manager.Instance.volleyball.val) 
				{
					meshRendererUp = true;
					Manager.Instance.volleyball.val = true;
					skinAchievement ();
				}
			}
		}else if (Application.loadedLevelName.Equals ("Ingame")) {
			// In-game copy of the reveal, with the same scale steps and unlock checks on the
			// CanvasInGame objects.
			UIText.descrBall (i + 1);
			if (i == 0) {
				CanvasInGame.Instance.baseBall.SetActive (true);
				CanvasInGame.Instance.baseBall.transform.localScale = new Vector3 (2 * n, 2 * n, 2 * n);

				if (n < 10) {
					n++;
				} else {
					if (Manager.Instance.Son.val) {
						SoundEventManager.I.Play (Manager.Instance.sfx_skin);
					}
					meshRendererUp = true;
					n = 0;
					CanvasInGame.Instance.effectLight1.SetActive (true);
					animationEnded = true;
					ballUp = false;
				}
				if (!Manager.Instance.baseballBool.val) 
				{
					meshRendererUp = true;
					Manager.Instance.baseballBool.val = true;
					skinAchievement ();
				}
			} else if (i == 1) {
				CanvasInGame.Instance.bowling.SetActive (true);
				CanvasInGame.Instance.bowling.transform.localScale = new Vector3 (2 * n, 2 * n, 2 * n);

				if (n < 10) {
					n++;
				} else {
					if (Manager.Instance.Son.val) {
						SoundEventManager.I.Play (Manager.Instance.sfx_skin);
					}
					meshRendererUp = true;
					n = 0;
					CanvasInGame.Instance.effectLight1.SetActive (true);
					animationEnded = true;
					ballUp = false;
				}
				if (!Manager.Instance.bowlingballBool.val) 
				{
					meshRendererUp = true;
					Manager.Instance.bowlingballBool.val = true;
					skinAchievement ();
				}
			} else if (i == 4) {
				CanvasInGame.Instance.foot.SetActive (true);
				CanvasInGame.Instance.foot.transform.localScale = new Vector3 (2 * n, 2 * n, 2 * n);

				if (n < 10) {
					n++;
				} else {
					if (Manager.Instance.Son.val) {
						SoundEventManager.I.Play (Manager.Instance.sfx_skin);
					}
					meshRendererUp = true;
					n = 0;
					CanvasInGame.Instance.effectLight1.SetActive (true);
					animationEnded = true;
					ballUp = false;
				}
				if (!Manager.Instance.football.val) 
				{
					meshRendererUp = true;
					Manager.Instance.football.val = true;
					skinAchievement ();
				}
			} else if (i == 3) {
				CanvasInGame.Instance.golf.SetActive (true);
				CanvasInGame.Instance.golf.transform.localScale = new Vector3 (2 * n, 2 * n, 2 * n);

				if (n < 10) {
					n++;
				} else {
					if (Manager.Instance.Son.val) {
						SoundEventManager.I.Play (Manager.Instance.sfx_skin);
					}
					meshRendererUp = true;
					n = 0;
					CanvasInGame.Instance.effectLight1.SetActive (true);
					animationEnded = true;
					ballUp = false;
				}
				if (!Manager.Instance.golfball.val) 
				{
					meshRendererUp = true;
					Manager.Instance.golfball.val = true;
					skinAchievement ();
				}
			} else if (i == 2) {
				CanvasInGame.Instance.pool.SetActive (true);
				CanvasInGame.Instance.pool.transform.localScale = new Vector3 (2 * n, 2 * n, 2 * n);

				if (n < 10) {
					n++;
				} else {
					if (Manager.Instance.Son.val) {
						SoundEventManager.I.Play (Manager.Instance.sfx_skin);
					}
					meshRendererUp = true;
					n = 0;
					CanvasInGame.Instance.effectLight1.SetActive (true);
					animationEnded = true;
					ballUp = false;
				}
				if (!Manager.Instance.poolball.val) 
				{
					meshRendererUp = true;
					Manager.Instance.poolball.val = true;
					skinAchievement ();
				}
			} else if (i == 5) {
				CanvasInGame.Instance.tennis.SetActive (true);
				CanvasInGame.Instance.tennis.transform.localScale = new Vector3 (2 * n, 2 * n, 2 * n);

				if (n < 10) {
					n++;
				} else {
					if (Manager.Instance.Son.val) {
						SoundEventManager.I.Play (Manager.Instance.sfx_skin);
					}
					meshRendererUp = true;
					n = 0;
					CanvasInGame.Instance.effectLight1.SetActive (true);
					animationEnded = true;
					ballUp = false;
				}
				if (!Manager.Instance.tennisball.val) 
				{
					meshRendererUp = true;
					Manager.Instance.tennisball.val = true;
					skinAchievement ();
				}
			} else if (i == 6) {
				CanvasInGame.Instance.volleyBall.SetActive (true);
				CanvasInGame.Instance.volleyBall.transform.localScale = new Vector3 (2 * n, 2 * n, 2 * n);

				if (n < 10) {
					n++;
				} else {
					if (Manager.Instance.Son.val) {
						SoundEventManager.I.Play (Manager.Instance.sfx_skin);
					}
					meshRendererUp = true;
					n = 0;
					CanvasInGame.Instance.effectLight1.SetActive (true);
					animationEnded = true;
					ballUp = false;
				}
				if (!Manager.Instance.volleyball.val) 
				{
					meshRendererUp = true;
					Manager.Instance.volleyball.val = true;
					skinAchievement ();
				}
			}
		}
		// Cleared at the end of every reveal frame, which lets the purchase check in clickOnCadeau
		// pass again.
		skinLoad = false;
	}
}
