using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class Score : MonoBehaviour {

	public bool testPanier2= true;
	/// <summary>
	/// comboBonus and nbrPanier are static, so every Score instance shares them.
	/// </summary>
	private static int comboBonus;
	public static  int nbrPanier;
	private bool testPanier1 = false;
	private bool testPanier3 = false;

	private bool isTraining = false;

	// text for RP ST
	public Text RapportST;
	[SerializeField]
	private Text scoreText;
	public Text comboText;


	private bool rebond = false;

	// bounce after Score
	bool panierHit = true;

	// loop play sound
	bool noRepeat;

	// gerer la marque incrementer pour le SP accueil
	public static  bool isIncrementable = false ;

	void Start () {
		// permet de voir le type de mode de jeu
		if (Manager.Instance.actualMode == Manager.mode.Free) {
			isTraining = true;
			CanvasInGame.Instance.TRAIN.SetActive (true) ;
			CanvasInGame.Instance.DEFI.SetActive (false) ;
			CanvasInGame.Instance.PALIER.SetActive (false) ;
			scoreText = CanvasInGame.Instance.ScoreDefi;
		}
		else if (Manager.Instance.actualMode == Manager.mode.SingleDefi || Manager.Instance.actualMode == Manager.mode.MultiDefi ) {
			isTraining = false;		
			CanvasInGame.Instance.TRAIN.SetActive (false) ;
			CanvasInGame.Instance.DEFI.SetActive (true) ;
			CanvasInGame.Instance.PALIER.SetActive (false) ;
			scoreText = CanvasInGame.Instance.ScoreDefi;
		} else if( Manager.Instance.actualMode == Manager.mode.SinglePalier || Manager.Instance.actualMode == Manager.mode.MultiPalier ){
			isTraining = false;
			CanvasInGame.Instance.TRAIN.SetActive (false) ;
			CanvasInGame.Instance.DEFI.SetActive (false) ;
			CanvasInGame.Instance.PALIER.SetActive (true) ;
			scoreText = CanvasInGame.Instance.ScorePalier;
			}

		// Only the object named GestionScore resets the shared challenge state and picks a random
		// first challenge. Random.value * 3 cast to int gives 0 to 3, as Random.value can return
		// 1.0; the modulo folds 3 back onto the three challenges.
		if (this.gameObject.name.Equals ("GestionScore")) {
			isIncrementable = true;
			panierHit = true ;
			Manager.Instance.difficultyRebond = 0;
			Manager.Instance.difficultyScore = 0;
			Manager.Instance.rebondScore = 0;
			Manager.Instance.tempsReduit = 0;
			Manager.Instance.typeDefi = (Manager.defi) ((int)(Random.value * 3) % 3);


			InitialisationScore();
		}
		CanvasInGame.Instance.score.SetActive(Manager.Instance.typeDefi == Manager.defi.scoreTemps);
		CanvasInGame.Instance.sansFaute.SetActive (Manager.Instance.typeDefi == Manager.defi.PanierDaffileTemps);
		CanvasInGame.Instance.rebond.SetActive (Manager.Instance.typeDefi == Manager.defi.rebondMurTemps);
	}

	// Update is called once per frame
	void Update () {
		// This runs once each time a popup is dismissed in single challenge mode. It caps each
		// difficulty at 7 and resets the timer text, the score text and the target text.
		if (Manager.Instance.popBack && Apparition.popIsUp && Manager.Instance.actualMode == Manager.mode.SingleDefi)// les operations realisees lors d'une inclementation
		{
			Manager.Instance.popBack = false ;

			// initialisation des variables de difficulte
			if ( Manager.Instance.difficultyScore >= 7) {
				Manager.Instance.difficultyScore = 7;
			}
			if (Manager.Instance.difficultyRebond >= 7 ) {
				Manager.Instance.difficultyRebond = 7;
			}

			if (Manager.Instance.tempsReduit >= 7 ) {
				Manager.Instance.tempsReduit = 7;
			}

			CanvasInGame.Instance.TimerDefi.text = "30";
			CanvasInGame.Instance.ScoreDefi.text = "0";
			if (Manager.Instance.typeDefi == Manager.defi.PanierDaffileTemps) {
				CanvasInGame.Instance.DefiValue.text = 	(5 + Manager.Instance.tempsReduit).ToString ();
			} else if (Manager.Instance.typeDefi == Manager.defi.rebondMurTemps) {
				CanvasInGame.Instance.DefiValue.text = 	(3 + Manager.Instance.difficultyRebond).ToString ();
			} else if (Manager.Instance.typeDefi == Manager.defi.scoreTemps) {
				CanvasInGame.Instance.DefiValue.text = 	(15 + 5*Manager.Instance.difficultyScore).ToString ();
			}



			comboBonus = 0;
			Manager.Instance.panierDaffile = 0;
		}
		// On restart the game is unpaused and the combo and streak are cleared every frame for as
		// long as this state lasts.
		if (Manager.Instance.etatGame == Manager.etat.onRestart) {
			Time.timeScale = 1;
			comboBonus = 0;
			Manager.Instance.panierDaffile = 0;
		} 

	}

	IEnumerator backBoardSound(){
		if (Manager.Instance.Son.val) {
			SoundEventManager.I.PlayMulti (Manager.Instance.sfx_backBoard, 0.0f); 		
		}

		yield return new WaitForSeconds(3);
	}

	// permet de jouer le son quand la balle touche les différents objets
	void OnTriggerEnter(Collider other)
	{		
		if (Manager.Instance.Son.val) {
			// The wall sound plays only above 0.5 of speed along the wall's normal axis, and the
			// floor sound only above 1.5 vertically, so slow rolling contacts stay silent.
			if ((other.name.Equals("MurDroit") || other.name.Equals("MurGauche")) && Mathf.Abs( (GetComponent<Score>().gameObject.GetComponent<Rigidbody>().velocity.x)) > 0.5f ||
				other.name.Equals ("MurFace") && Mathf.Abs ((GetComponent<Score> ().gameObject.GetComponent<Rigidbody> ().velocity.z)) > 0.5f) { 

				// Random.value can return exactly 1.0; the modulo folds that 3 onto the first
				// sound.
				int choix = (int)(Random.value * 3) % 3;

				if (choix == 0) {
					SoundEventManager.I.PlayMulti (Manager.Instance.sfx_rebond1, 0.0f);
				} else if (choix == 1) {
					SoundEventManager.I.PlayMulti (Manager.Instance.sfx_rebond2, 0.0f);
				} else if (choix == 2) {
					SoundEventManager.I.PlayMulti (Manager.Instance.sfx_rebond3, 0.0f);
				}
			} 
			if (other.name.Equals ("SOL")) {
				if (Mathf.Abs((GetComponent<Score>().gameObject.GetComponent<Rigidbody>().velocity.y))> 1.5f) { 

					int choix = (int)(Random.value * 3) % 3;

					if (choix == 0) {
						SoundEventManager.I.PlayMulti (Manager.Instance.sfx_rebond1, 0.0f);
					} else if (choix == 1) {
						SoundEventManager.I.PlayMulti (Manager.Instance.sfx_rebond2, 0.0f);
					} else if (choix == 2) {
						SoundEventManager.I.PlayMulti (Manager.Instance.sfx_rebond3, 0.0f);		
					}
				} 
			}
		}


		// on rmet les boolean de marque à faux si la balle a touché l'anneau 
		if (other.gameObject.name == "Incremente2") {
			// Touching the ring trigger blocks any further scoring for this ball, because
			// markABasket runs only while testPanier2 is true.
			testPanier2 = false;	
			rebond = false;
		}
		if (other.gameObject.name == "Incremente4" && !noRepeat) {
			// le son du backboard
			StartCoroutine(backBoardSound());
		}
		// Scoring is ignored while a popup is open, and on objects whose Start never set
		// isIncrementable.
		if (testPanier2 && !Apparition.popIsUp && isIncrementable) {
			markABasket (other);
		}

	}
	void OnCollisionEnter(Collision other)
	{
		if (Manager.Instance.Son.val) {
			if (other.gameObject.name.Equals ("Panier") && panierHit) {
				SoundEventManager.I.Play (Manager.Instance.sfx_rimShot, 0.0f);
				// This blocks the rim sound for 0.5 s, so repeated contacts in a row play it only
				// once.
				StartCoroutine (limitePanierHit ());
			}
		}
	} 

	// limite la frequence du son du panier si la balle le touche plusieurs fois de suite
	IEnumerator limitePanierHit () {
		panierHit = false;
		yield return new WaitForSeconds (0.5f);
		panierHit = true;
	}

	// les actions realisées a la marque du panier
	void markABasket(Collider other){
		
		if (other.gameObject.name == "ImplementGauche" || other.gameObject.name == "ImplementDroit") {
			// men calcul qui a l'air tres juste mais qui permet de faire des rebonds
			GetComponent<Score> ().gameObject.GetComponent<Rigidbody> ().AddForce (0f, 0f, -50f 
				* Mathf.Abs (GetComponent<Score> ().gameObject.GetComponent<Rigidbody> ().velocity.x));
			rebond = true;
		} 

		if (other.gameObject.name == "Incremente1") {
			// le type d'animation des paliers
			if (Manager.Instance.actualMode == Manager.mode.SinglePalier) { 
				CanvasInGame.Instance.filetw1.GetComponent<Animator> ().enabled = true;
				// The animation type is 0 to 4. finAnimationPanier sets it to 5 a second later,
				// which these comments call the null type.
				CanvasInGame.Instance.filetw1.GetComponent<Animator> ().SetInteger ("Anim_type", (int) (Random.value * 5));
				CanvasInGame.Instance.filetw1.GetComponent<Animator> ().Play (0);	
				StartCoroutine (finAnimationPanier ());
			} else {
				CanvasInGame.Instance.filetw2.GetComponent<Animator> ().enabled = true;
				CanvasInGame.Instance.filetw2.GetComponent<Animator> ().SetInteger ("Anim_type", (int) (Random.value * 5));
				CanvasInGame.Instance.filetw2.GetComponent<Animator> ().Play (0);	
				StartCoroutine (finAnimationPanier ());
			}
			testPanier1 = true;
			if (Manager.Instance.actualMode == Manager.mode.SinglePalier) { 
				Manager.Instance.GoFaster = true;
			}
		} 

		if (other.gameObject.name == "Incremente3") {


			if (!testPanier1) {
				testPanier3 = true;
			}

			if (testPanier1) {
				comboBonus = comboBonus +1;
				Manager.Instance.panierDaffile = Manager.Instance.panierDaffile +1;
				// These only ever set achievements.
				if  ( Manager.Instance.panierDaffile >= 10 && Manager.Instance.achiev10InARow.val != 1){
					Manager.Instance.achiev10InARow.val = 1 ;
				}
				if  ( Manager.Instance.panierDaffile >= 30 && Manager.Instance.achiev30InARow.val != 1){
					Manager.Instance.achiev30InARow.val = 1 ;
				}
				if  ( Manager.Instance.panierDaffile >= 50 && Manager.Instance.achiev50InARow.val != 1){
					Manager.Instance.achiev50InARow.val = 1 ;
				}
			} else {
				comboBonus = 0;
				Manager.Instance.panierDaffile = 0;
			}

			if (testPanier1) {
				if (Manager.Instance.actualMode != Manager.mode.SingleDefi) {
					comboText.text = "Combo X" + comboBonus + "!";
				} else if (Manager.Instance.typeDefi == Manager.defi.PanierDaffileTemps){ // en mode defi on gere autrement le combo, le score actuel sert ds paniers defiles
					scoreText.text = comboBonus.ToString();
				}
			} else if (testPanier3) {
				if (Manager.Instance.actualMode != Manager.mode.SingleDefi) {
					comboText.text = string.Empty ;
				}  else if (Manager.Instance.typeDefi == Manager.defi.PanierDaffileTemps){ // en mode defi on gere autrement le combo, le score actuel sert ds paniers defiles
					scoreText.text = comboBonus.ToString();
				}
			}

			// Outside the streak challenge the combo bonus is capped at 2, so a basket is worth at
			// most 3 points: 1 + comboBonus. Example: the third clean basket in a row gives
			// comboBonus 3, which is cut to 2 and adds 3 to the score.
			if (testPanier1) {
				if ( Manager.Instance.typeDefi != Manager.defi.PanierDaffileTemps || Manager.Instance.actualMode != Manager.mode.SingleDefi)
				{
					if (comboBonus > 2) {
						comboBonus = 2;
					}
				}
				nbrPanier ++;
				if (!isTraining) {
					Manager.Instance.Money.val +=1;
				}
				Manager.Instance.achievTotalPanier.val ++;
				Manager.Instance.score = Manager.Instance.score + (1 + comboBonus);

				// In single challenge mode the score text shows the challenge's own counter
				// instead, and the blocks below set it.
				if (Manager.Instance.actualMode != Manager.mode.SingleDefi) { // en mode defi on ajoute pas les points au score
					scoreText.text = Manager.Instance.score.ToString ();
				}

				// deux methode de score differentes selon le mode gerer
				if (Manager.Instance.actualMode == Manager.mode.Free) { 
					// This is points per second since startTime. In this block the score is always
					// at least 1, and the time is close to 0 right after the start.
					RapportST.text = "RapportST\n    " + (Manager.Instance.score / (Time.time - Manager.Instance.startTime));
				} 

				if (Manager.Instance.Son.val) {
					SoundEventManager.I.Play (Manager.Instance.sfx_perfectPanier, 0.0f); 
					// Pas de bonus pour la rebound (on peut faire sonner le compteur avec plus de power si y a bonus combo
					if ((Manager.Instance.actualMode != Manager.mode.SingleDefi) || Manager.Instance.typeDefi != Manager.defi.rebondMurTemps) {
						if (!isTraining) {
							if (comboBonus == 2) {
								if (!Manager.Instance.world1bool) {
									gameObject.GetComponent<LightAnim> ().mark ();
								}
								SoundEventManager.I.Play (Manager.Instance.sfx_points3, 0.0f);
							} else {
								if (!Manager.Instance.world1bool) {
									gameObject.GetComponent<LightAnim> ().mark ();
								}
								SoundEventManager.I.Play (Manager.Instance.sfx_points2, 0.0f);
							}
						}
					}
				}

				// mettre le test panier1 a false pour empecher une marque sans avoir traverser les trois panier successivement mais sans quitter le collider
				testPanier1 = false;
				testPanier3 = false;


				// COMPTAGE DES POINTS DDS MODES DE DEFI

				if (Manager.Instance.actualMode == Manager.mode.SingleDefi && Manager.Instance.typeDefi == Manager.defi.rebondMurTemps && rebond ) {


					SoundEventManager.I.Play (Manager.Instance.sfx_points2, 0.0f);

					if (!Manager.Instance.world1bool) {
						gameObject.GetComponent<LightAnim> ().mark ();
					}

					++Manager.Instance.rebondScore;

					Manager.Instance.achievRebond.val ++;
					scoreText.text = Manager.Instance.rebondScore.ToString ();
					// The target uses == and not >=, so it matches the value shown in DefiValue (3
					// + difficultyRebond). rebondScore goes back to 0 when the challenge is won.
					if (Manager.Instance.rebondScore == 3 + Manager.Instance.difficultyRebond ) {

						// passage dans l'apres defi d'un mode de jeu defile
						Manager.Instance.achievChallengeMode.val ++;

						// Each won challenge raises its own difficulty and hands over to the next
						// one in the cycle: rebond, then score, then streak, then rebond.
						Manager.Instance.difficultyRebond++;
						Manager.Instance.typeDefi = Manager.defi.scoreTemps;


						CanvasInGame.Instance.rebond.SetActive (false);
						CanvasInGame.Instance.sansFaute.SetActive (false);
						CanvasInGame.Instance.score.SetActive (true);
						UIText.enJeu = false;
						// debut du build apparition du panel de fin de mode
						Manager.Instance.etatGame = Manager.etat.onEnd;

						if (Manager.Instance.Son.val) {
							SoundEventManager.I.Play (Manager.Instance.sfx_victory, 0.0f); 
						}

						Manager.Instance.score = 0;
						UIText.defiTermine = true;
						Apparition.palierTermine = true;
						Manager.Instance.SPScoreValue += 1;
						Manager.Instance.rebondScore = 0 ;
					}
				}
				if (Manager.Instance.actualMode == Manager.mode.SingleDefi && Manager.Instance.typeDefi == Manager.defi.scoreTemps) {

					scoreText.text = Manager.Instance.score.ToString ();

					// The points target is 15 + 5 * difficultyScore, and difficultyScore is capped
					// at 7 in Update. Example: difficultyScore 2 needs 25 points.
					if ( Manager.Instance.score >=  15 + 5*Manager.Instance.difficultyScore) {		

						// passage dans l'apres defi d'un mode de jeu defile
						Manager.Instance.achievChallengeMode.val ++;


						Manager.Instance.difficultyScore++;
						Manager.Instance.typeDefi = Manager.defi.PanierDaffileTemps;


						CanvasInGame.Instance.rebond.SetActive (false);
						CanvasInGame.Instance.sansFaute.SetActive (true);
						CanvasInGame.Instance.score.SetActive (false);
						UIText.enJeu = false;

						Manager.Instance.etatGame = Manager.etat.onEnd;

						if (Manager.Instance.Son.val) {
							SoundEventManager.I.Play (Manager.Instance.sfx_victory, 0.0f); 
						}

						Manager.Instance.score = 0;
						UIText.defiTermine = true;
						Apparition.palierTermine = true;
						Manager.Instance.SPScoreValue += 1;
						Manager.Instance.rebondScore = 0 ;
					}
				}


				// The streak challenge ends when comboBonus reaches 5 + tempsReduit, because the
				// cap above is skipped in that mode. Example: tempsReduit 2 needs 7 clean baskets
				// in a row.
				if (comboBonus == 5 + Manager.Instance.tempsReduit && Manager.Instance.actualMode == Manager.mode.SingleDefi && Manager.Instance.typeDefi == Manager.defi.PanierDaffileTemps  ) {
					Manager.Instance.tempsReduit++;

					// passage dans l'apres defi d'un mode de jeu defile
					Manager.Instance.achievChallengeMode.val ++;

					Manager.Instance.typeDefi = Manager.defi.rebondMurTemps;	


					CanvasInGame.Instance.rebond.SetActive (true);
					CanvasInGame.Instance.sansFaute.SetActive (false);
					CanvasInGame.Instance.score.SetActive (false);
					UIText.enJeu = false;
					// debut du build apparition du panel de fin de mode
					Manager.Instance.etatGame = Manager.etat.onEnd;

					if (Manager.Instance.Son.val) {
						SoundEventManager.I.Play (Manager.Instance.sfx_victory, 0.0f); 
					}

					Manager.Instance.score = 0;
					UIText.defiTermine = true;
					Manager.Instance.SPScoreValue ++;
					Apparition.palierTermine = true;
				}
			}


			rebond = false;
		}
	}

	IEnumerator finAnimationPanier(){
		// on remet l'animation du filet a type nul apres 1sec
		yield return new WaitForSeconds (1.0f);
		CanvasInGame.Instance.filetw1.GetComponent<Animator>().SetInteger ("Anim_type", 5); 
		CanvasInGame.Instance.filetw2.GetComponent<Animator>().SetInteger ("Anim_type", 5); 
	}


	void InitialisationScore(){
		scoreText.text = "0";
		Manager.Instance.SPScoreValue = 0;
		comboBonus = 0;
		Manager.Instance.panierDaffile = 0;
	}
}
