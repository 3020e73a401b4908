/*
 * Drives the end-of-level popup and the pause panel, sharing state through static flags and the
 * Manager singleton. Start marks the game paused and the popup up, and in multiplayer hands the
 * turn to player two. Each Update scales the "PalierSuivant" popup in or out over eleven frames
 * and slides the pause panel 10 pixels per frame. Once a level is ended or lost, Update stores
 * scores, swaps players and starts goToNextPalier. That coroutine shows the popup, waits three
 * seconds, then runs clickOnPalierSuivant unless a click already has, which resets the basket for
 * a new level or opens the lose screen.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class Apparition : MonoBehaviour {

public RectTransform pause;
public Button BtnPause;

/// <summary>
/// Set by backClicked; Update acts on it on the next frame by loading the Home scene and restoring
/// normal time.
/// </summary>
private bool retourHome = false;
/// <summary>
/// comeUp and comeDown ask Update to grow or shrink the popup; n counts the frames of whichever
/// animation is running.
/// </summary>
private bool comeUp = false;
private bool comeDown = false;

/// <summary>
/// Update clears this once the next-level branch runs; on a PalierSuivant button it must be true,
/// with the game ended or lost, for that branch.
/// </summary>
public static bool palierTermine = false;
/// <summary>
/// Pixel offset of the pause panel above screen centre, shared by every instance; Start sets 645
/// and Update moves it by 10 per frame.
/// </summary>
private static int left = 0;
public static bool popIsUp;
public static bool popIsClicked; 

/// <summary>
/// Counts ended levels before the basket speed starts to rise.
/// </summary>
private int i = 0;
private int n = 0;

	// Use this for initialization
	void Start () 
	{
		popIsUp = true;

		if(this.BtnPause.gameObject.name.Equals("PalierSuivant"))
		{
			// Only the popup's own button clears the click flag, so other instances leave it
			// untouched.
			Apparition.popIsClicked = false;
		}

		Manager.Instance.etatGame = Manager.etat.onPause;
		Apparition.left = 645;
		Manager.Instance.pauseResume = false;
		if(Manager.Instance.multi)
		{
			Manager.Instance.j1plays = false;
			Manager.Instance.j2plays = true;
		}

	}
	
	// Update is called once per frame
	void Update () 
	{

		// Ease out de l'affiche de fin à chaque palier/défi
		if(this.comeUp && pause.gameObject.name.Equals("PalierSuivant"))
		{
			Apparition.popIsClicked = false;
			// Scale grows by 0.1 per frame: n=0 gives 0 and n=10 gives 1.0, so full size takes
			// eleven frames before comeUp clears.
			this.pause.gameObject.GetComponent<RectTransform>().localScale = new Vector3(0.1f * this.n, 0.1f * this.n, 1.0f);
			if(this.n < 10)
			{
				this.n++;
			}
			else
			{
				this.n = 0;
				this.comeUp = false;
				Apparition.popIsUp = true;
			}
		}
		if(this.comeDown && popIsUp)
		{
			if(pause.gameObject.name.Equals("PalierSuivant"))
			{
				// Mirror of the grow step, from 1.0 down to 0; clearing popIsUp at the end lets a
				// later NPalierApear show it again.
				this.pause.gameObject.GetComponent<RectTransform>().localScale = new Vector3(1.0f - 0.1f * this.n, 1.0f - 0.1f * this.n, 1.0f);
				if(this.n < 10)
				{
					this.n++;
				}
				else
				{
					this.n = 0;
					this.comeDown = false;
					Apparition.popIsUp = false;
				}
			}
		}

		// Au click quand l'affiche de fin est affichée
		if(Apparition.popIsUp && Input.GetMouseButtonDown(0))
		{
			// Any click while the popup is up skips the three-second wait; popIsClicked stops
			// goToNextPalier from advancing a second time.
			this.clickOnPalierSuivant();
			this.NPalierDisapear();
			Apparition.popIsClicked = true;
		}

		// Gestion pause bouton Android
		if(Input.GetKeyDown(KeyCode.Escape) && Application.loadedLevelName == "Ingame" && !CanvasInGame.Instance.isGoodJob)
		{
			this.makePause();
			if(BtnPause.gameObject.name.Equals("PalierSuivant"))
			{
				BtnPause.GetComponent<UIGestion>().pauseResumefct();
			}
		}
		// Pause panels other than the popup are resized each frame, e.g. a 1080-pixel-wide screen
		// gives 648 by 720.
		if(!pause.gameObject.name.Equals("PalierSuivant"))
			this.pause.GetComponent<RectTransform>().sizeDelta = new Vector2(Screen.width*0.6f, Screen.width*0.6666f);

		// Déplacement de l'image de pause

		if(this.BtnPause.name.Equals("PausePanel") || this.BtnPause.name.Equals("Pause"))
		{
			if(!Manager.Instance.etatGame.Equals(Manager.etat.onEnd))
			{
				// With pauseResume false the panel climbs until left reaches half the screen
				// height plus the panel height (1920 and 600 give 1560); with it true, left falls
				// back to 0 and the panel sits at the screen centre.
				if(Manager.Instance.pauseResume == false && Apparition.left < Screen.height/2 + this.pause.rect.height)
				{
					Manager.Instance.etatGame = Manager.etat.onPause;
					this.pause.transform.position = new Vector2(Screen.width/2, Screen.height/2 + left);
					Apparition.left +=10;
				}
				else if(Manager.Instance.pauseResume == true && Apparition.left > 0)
				{
					this.pause.transform.position = new Vector2(Screen.width/2, Screen.height/2 + left);
					Apparition.left -=10;
				}
				else
				{
					this.pause.transform.position = new Vector2(Screen.width/2, pause.transform.position.y);
				}
				// Pause-panel instances stop here and never reach the home or next-level handling
				// below.
				return;
			}
		}

		// Aller à la home en partant de la pause
		if(this.retourHome && !Manager.Instance.etatGame.Equals(Manager.etat.onEnd))
		{
			Application.LoadLevel("Home");
			Time.timeScale = 1.0f;
			Manager.Instance.launchGame = true;
			this.retourHome = false;

		}
		// Aller à la home depuis le reste.
		else if(this.retourHome && this.BtnPause.name.Equals("Home"))
		{
			Application.LoadLevel("Home");
			Time.timeScale = 1.0f;
			Manager.Instance.launchGame = true;
			this.retourHome = false;
		}
		// Aller à la suite en appuyant sur le bonton Suivant dans les PopUps
		else if(this.BtnPause.name.Equals("PalierSuivant") && Apparition.palierTermine && (Manager.Instance.etatGame.Equals(Manager.etat.onEnd) || Manager.Instance.etatGame.Equals(Manager.etat.onLose)) || Manager.Instance.launchGame)
		{

			Manager.Instance.launchGame = false;
			Apparition.palierTermine = false;

				if(Manager.Instance.actualMode.Equals(Manager.mode.SinglePalier))
				{
					if(Manager.Instance.etatGame.Equals(Manager.etat.onLose) && pause.gameObject.name.Equals("PalierSuivant"))
					{
						BtnPause.gameObject.GetComponentInChildren<Text>().text = TextManager.translate["res_lose"].ToUpper();
					}
					else if(Manager.Instance.etatGame.Equals(Manager.etat.onEnd))
					{
						CanvasInGame.Instance.objectifText.text = TextManager.translate["res_objective_challenge_score"].Replace("%1d",UIText.objectifInt.ToString()).ToUpper();
					}
				}
				else if(Manager.Instance.actualMode.Equals(Manager.mode.MultiPalier))
				{
					// Without multi, the live score is only copied into the slot of the player
					// marked as playing.
					if(!Manager.Instance.multi)
					{
						if(Manager.Instance.j1plays)
						{
							Manager.Instance.scoreJ1 = Manager.Instance.score;
						}
						else if(Manager.Instance.j2plays)
						{
							Manager.Instance.scoreJ2 = Manager.Instance.score;
						}
					}
					else
					{
						// With two players, the finishing score is saved, the other player's saved
						// score becomes live, and the turn passes.
						if(Manager.Instance.j1plays)
						{
							Manager.Instance.scoreJ1 = Manager.Instance.score;
							Manager.Instance.score = Manager.Instance.scoreJ2;
							Manager.Instance.j1plays = false;
							Manager.Instance.j2plays = true;
						}
						else if(Manager.Instance.j2plays)
						{
							Manager.Instance.scoreJ2 = Manager.Instance.score;
							Manager.Instance.score = Manager.Instance.scoreJ1;
							Manager.Instance.j2plays = false;
							Manager.Instance.j1plays = true;
						}
					}
				}
				Manager.Instance.mIn = true;
				Manager.Instance.mOut = false;
				
			// While the lose panel (isGoodJob) is showing, no next-level transition is started.
			if(!CanvasInGame.Instance.isGoodJob)
			{
			
				StartCoroutine(goToNextPalier ());
			}
		}
	}

	IEnumerator goToNextPalier()
	{
		NPalierApear();

		yield return new WaitForSeconds(3f);

		// If the player clicked during the wait, Update has already run clickOnPalierSuivant and
		// hidden the popup.
		if (!Apparition.popIsClicked)
		{
			NPalierDisapear();
			clickOnPalierSuivant ();
		}
	}
	
	public void clickOnPalierSuivant()
	{
		
		if(!Manager.Instance.world1bool)
		{
			gameObject.GetComponent<LightAnim> ().stopEnd ();
		}

		StartCoroutine(Manager.Instance.incrementNbrPiece());
		Manager.Instance.popBack = true;
		MovementPanier.compteur++;

		Manager.Instance.mIn = false;
		Manager.Instance.mOut = true;
		if(Manager.Instance.etatGame.Equals(Manager.etat.onEnd))
		{

			// Random.value lies in [0,1]; the modulo folds the 10 that exactly 1 gives back onto the
			// ten movements 0..9.
			Manager.Instance.panierMov = (Manager.typeMovement)((int)(Random.value*10) % 10);

			MovementPanier.eI = MovementPanier.etatInfini.d1;
			MovementPanier.eT = MovementPanier.etatTriangle.p1;
			// The first ended level only sets i to 1; each later one raises the basket speed by
			// one.
			if(i>=1)
			{
				MovementPanier.vitessePanier++;
			}
			else
			{
				i++;
			}
			MovementPanier.incrementCirculaire = 0;
			MovementPanier.mauvaisePosition = true;
			Manager.Instance.startTime = Time.time; 
			UIText.enJeu = true;
			Manager.Instance.won = true;
			UIText.incrementationPossible = true;
			// A new level gets 20 shots, the same count BallMovement.Awake sets.
			Manager.Instance.tirRestant = 20;
		}
		else if(Manager.Instance.etatGame.Equals(Manager.etat.onLose))
		{

			if(this.BtnPause.gameObject.name.Equals("PalierSuivant"))
			{
				
				if(UIGestion.isActive)
				{
					StartCoroutine(UIGestion.IEIsActive());
					CanvasInGame.Instance.BackGround.SetActive(true);
					CanvasInGame.Instance.Spheres.SetActive(false);
				}

				// The two panels show whether Money.val reaches 100, the amount also displayed as
				// "/100" below.
				if (Manager.Instance.Money.val < 100) 
				{
					CanvasInGame.Instance.notEnough.SetActive(true);
					CanvasInGame.Instance.enough.SetActive(false);
				}
				else
				{
					CanvasInGame.Instance.notEnough.SetActive(false);
					CanvasInGame.Instance.enough.SetActive(true);
				}
				
				if(!CanvasInGame.Instance.isGoodJob && Application.loadedLevelName == "Ingame")
				{

					PluginScript.Instance.showPub (0, 0, 0);
					CanvasInGame.Instance.bgPub.SetActive (true);
					CanvasInGame.Instance.GJPanierText.text = Score.nbrPanier.ToString ();
					CanvasInGame.Instance.GJPieceText.text = Score.nbrPanier.ToString ();
					CanvasInGame.Instance.GJv1.text = Manager.Instance.Money.val.ToString () + "\n/100";
					this.BtnPause.gameObject.GetComponent<UIGestion> ().moveUI (CanvasInGame.Instance.GJOB, true);
					// Setting isGoodJob stops the Escape pause and further transitions while this
					// panel is up.
					CanvasInGame.Instance.isGoodJob = true;
				
				}

			}
			
			// Leaving multiplayer on a loss also flips which player is marked as playing.
			if(Manager.Instance.multi)
			{
				Manager.Instance.multi = false;
				if(Manager.Instance.j2plays)
				{
					Manager.Instance.j2plays = false;
					Manager.Instance.j1plays = true;
				}
				else if(Manager.Instance.j1plays)
				{
					Manager.Instance.j1plays = false;
					Manager.Instance.j2plays = true;
				}
			}
			
			if(Manager.Instance.multiGameFinished)
			{
				Application.LoadLevel("Home");
				Time.timeScale = 1.0f; 
			}

		}
	}
	
	// Permet d'aller sur l'écran d'accueil automatiquement
	public void backClicked()
	{
		this.retourHome = true;
	}
	
	public void makePause()
	{
		// Update reads pauseResume to decide which way to slide the pause panel.
		Manager.Instance.pauseResume = Manager.Instance.pauseResume ? false : true; 
	}

	private void NPalierDisapear()
	{
		// A shrink is only requested while the popup is up.
		if(Apparition.popIsUp)
			this.comeDown = true;
	}

	private void NPalierApear()
	{
		// Showing starts only from the hidden state; waitPalier adds a delay before comeUp is set.
		if(!Apparition.popIsUp)
		{
			StartCoroutine(waitPalier());
		}
	}

	IEnumerator waitPalier()
	{
		yield return new WaitForSeconds(0.001f);

		// After a loss the popup grows 1.5 s later; after a level end 1 s later, with
		// LightAnim.end first when world1bool is false.
		if (Manager.Instance.etatGame.Equals(Manager.etat.onLose))
			yield return new WaitForSeconds(1.5f);
		else if (Manager.Instance.etatGame.Equals(Manager.etat.onEnd))
		{
			if(!Manager.Instance.world1bool)
			{
				GetComponent<LightAnim> ().end ();
			}

			yield return new WaitForSeconds(1f);
		}

		this.comeUp = true;
	}
}
