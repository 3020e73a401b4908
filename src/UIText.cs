using UnityEngine;
using UnityEngine.UI;
using PluginProps;

/// <summary>
/// Gère l'affichage en UI du score, du timer, du highscore etc...
/// Appel à une série de méthodes en fonction de ce qui est affiché à l'ecran
/// </summary>
public class UIText : MonoBehaviour {

	public static bool enJeu = false; // Bool ayant pour dessein de déterminer si on est toujours en jeu ou non empêchant ainsi la reexecution du code contenu dans la fonction gestionTimer() dans la méthode Update().

	public static bool palierValide = false; // Bool permettant de savoir si oui ou non, le palier a été validé pour appeller ou non la méthode palierLevel() dans la fonction gestionTimer() dans la méthode Update().
	public static bool defiTermine = false; // Bool permettant de savor si oui ou non une partie éclair en mode challenge est terminé afin de déclancher le nombre de balles restantes à 0 puis le retour de celui-ci à 20 pour recommencer le comptage lors d'un affichage de ce texte.

	public Text positionText; // Objet qui est passé en parametre à chaque objet contenant un text pour y stocker un objet texte à modifier.

	private string testTimer; // String servant de flag dans l'affichage du timer du mode défi.

	public static int objectifInt = 0; // Int stockant la valeur dernièrement ajouté du palier précedent afin de pouvoir modifier l'affichage à chaque fin de palier et réinitialiser la valeure du score à 0.

	public static int i = 0; // Int incrémentant à chaque fin de palier le niveau dans lequel est le joueur mais ne servant qu'à l'achievement sur le nombre de palier fait. Il a été remplacé par l'incrémentation du niveau dans l'énumération stockée dans le manager.

	private bool tic_tac;

	private static int incrementation = 25; // Int stockant la somme à ajouter au palier actuel afin d'avoir le palier suivant, cette somme étant incrémentée de 10 à chaque fin de palier réussi jusqu'à avoir une valeure de 70.
	public static bool incrementationPossible = true; // Bool pour savoir si on peurt ou non ajouter lincrémentation dans le cas où on aurait gagné le palier en question.

	/// <summary>
	/// On récupère le monobehaviour du objet récupérant le Text sur lequellon est. (sa position en x,y,z en fait).
	/// En fonction de la scene dans laquelle on est, on initialise des variables ou on change des valeur de variables.
	/// On gère aussi les gameobject attribué à chaque bouton dip du Canvas concernant une image ou un text à modifier.
	/// </summary>
	void Start() {

		// Set before the "PalierSuivant" branch below, which reads launchGame, so that branch
		// always runs.
		Manager.Instance.launchGame = true;

		// Arms the end-of-round check in gestionTimer; it is cleared once the round ends so the
		// ending runs only once.
		enJeu = true;

		if (this.positionText.gameObject.name.Equals("DefiValue")) {

			if (Manager.Instance.typeDefi.Equals(Manager.defi.PanierDaffileTemps)) {
				// Target for the streak challenge: 5 plus the reduction; tempsReduit 2 shows 7.
				// The same sum is built again for the objective text further down.
				this.positionText.text = (5 + Manager.Instance.tempsReduit).ToString();
			} else {
				if (Manager.Instance.typeDefi.Equals(Manager.defi.rebondMurTemps)) {
					// Target for the wall-rebound challenge: 3 plus difficultyRebond;
					// difficultyRebond 1 shows 4.
					this.positionText.text = (3 + Manager.Instance.difficultyRebond).ToString();
				}
			}


		}

		// On initialise le score de palier du joueur dans le mode palier à 25 avec le passage à la valeure sauvée disant qu'on est sur le mode palier.
		if (Manager.Instance.actualMode.Equals(Manager.mode.SinglePalier)) {
			// Static state outlives a scene reload, so arcade mode resets the step to 25 and the
			// first target to 25 here.
			incrementation = 25;
			objectifInt = incrementation;
			Manager.Instance.score = 0;
		}

		// Every countdown below measures from this time, so each scene that loads this script
		// restarts the clock.
		Manager.Instance.startTime = Time.time; // On initialise le départ du timer au début de chaque scene qui chargent ce code.

		// On désactive le text contenant le score du j2 pour les parties solo.
		if (Manager.Instance.actualMode.Equals(Manager.mode.SinglePalier) &&
		   this.positionText.gameObject.name.Equals("Scorej2")) {

			// Hides the parent of the second player's score so the frame goes with the text.
			this.positionText.transform.parent.gameObject.SetActive(false);
		}

		// Si la scene est ingame, on vide le text "Well Played".
		if (Application.loadedLevelName.Equals("Ingame")) {

			CanvasInGame.Instance.WP.text = string.Empty;

		}

		/*
		 * On met le status du text contantenant le palier actuel par défaut en mode single free à "" pour ne pas afficher ce texte en mode free.
		 * Gestion de l'affichage du palier actuel (défi / palier) dans le mode solo.
		 */
		if (this.positionText.gameObject.name.Equals("PalierSuivant")) {

			if (Manager.Instance.launchGame) {
				/*
				 * Condition pour si on est dans le mode solo et sans objectif.
				 */
				if (Manager.Instance.actualMode.Equals(Manager.mode.Free)) {
					this.positionText.text = string.Empty;

					CanvasInGame.Instance.training.SetActive(true);

					/*
					 * Condition pour si on est dans le mode solo palier.
					 */
				} else {
					if (Manager.Instance.actualMode.Equals(Manager.mode.SinglePalier)) {

						CanvasInGame.Instance.training.SetActive(false);

						// The arcade objective is the running target objectifInt, already reset to
						// 25 above.
						CanvasInGame.Instance.objectifText.text = TextManager.translate["res_objective_challenge_score"].Replace("%1d", UIText.objectifInt.ToString()).ToUpper();

						/*
						 * Condition pour si on est dans le mode solo défi et qu'on est/viens de commencer par le pannier d'a file.
						 */
					} else {

						if (Manager.Instance.actualMode.Equals(Manager.mode.SingleDefi)) {

							CanvasInGame.Instance.training.SetActive(false);

							if (Manager.Instance.typeDefi.Equals(Manager.defi.PanierDaffileTemps)) {
								this.positionText.text = TextManager.translate["res_objective_challenge_daffile"].Replace("%1d", (5 + Manager.Instance.tempsReduit).ToString()).ToUpper();
								/*
								 * Condition pour si on est dans le mode solo défi et qu'on est/viens de commencer par le rebond d'un mur.
								 */
							} else {

								if (Manager.Instance.typeDefi.Equals(Manager.defi.rebondMurTemps)) {
									this.positionText.text = TextManager.translate["res_objective_challenge_rebond"].Replace("%1d", (3 + Manager.Instance.difficultyRebond).ToString()).ToUpper();
									/*
								 	* Condition pour si on est dans le mode solo défi et qu'on est/viens de commencer par le score on time.
								 	*/
								} else {

									if (Manager.Instance.typeDefi.Equals(Manager.defi.scoreTemps)) {
										// Score-challenge target grows by 5 per difficulty step:
										// difficultyScore 2 gives 15 + 10 = 25.
										this.positionText.text = TextManager.translate["res_objective_challenge_score"].Replace("%1d", (15 + 5 * Manager.Instance.difficultyScore).ToString()).ToUpper();
									}
								}
							}
						}
					}
				}
			}

			// Stores whatever this text now holds, which is empty in free mode.
			Manager.Instance.palierText = this.positionText.text;
		}

		/*
		 * Gestion du traduction des différents écrans de l'application.
		 */
		if (this.positionText.gameObject.name.Equals("TextQUITTER")) {
			this.positionText.text = TextManager.translate["res_quit"].ToUpper();

			/*
			 * Condition pour la page settings.
			 */
		} else {
			if (this.positionText.gameObject.name.Equals("SettingsText")) {
				this.positionText.text = TextManager.translate["res_settings"].ToUpper();
				/*
				 * Condition pour le bouton "music" dans la page setings.
				 */
			} else {
				if (this.positionText.gameObject.name.Equals("TextMusic")) {
					this.positionText.text = TextManager.translate["res_music"].ToUpper();
					/*
					 * Condition pour le bouton "sound" dans la page setings.
					 */
				} else {
					if (this.positionText.gameObject.name.Equals("TextSon")) {
						this.positionText.text = TextManager.translate["res_sounds"].ToUpper();
						/*
					 	* Condition pour le texte dans le score panel après la réussite d'une partie.
					 	*/
					} else {
						if (this.positionText.gameObject.name.Equals("GoodJob")) {
							this.positionText.text = TextManager.translate["res_good_job"].ToUpper();
							/*
					 	* Condition pour le bouton pause en jeu.
					 	*/
						} else {
							if (this.positionText.gameObject.name.Equals("PauseText")) {
								this.positionText.text = TextManager.translate["res_pause"].ToUpper();
								/*
					 	* Condition pour le texte dans popup du like/rate.
					 	*/
							} else {
								if (this.positionText.gameObject.name.Equals("Description")) {
									this.positionText.text = TextManager.translate["res_ask4rate"].Replace("%1s", TextManager.translate["app_name"]).ToUpper();
									/*
					 	* Condition pour le texte pour ne plus afficher le popup de like/rate.
					 	*/
								} else {
									if (this.positionText.gameObject.name.Equals("DontAskAgain")) {
										this.positionText.text = TextManager.translate["res_noask"].ToUpper();
									} else {
										if (this.positionText.gameObject.name.Equals("DescriptionVideo")) {
											// The 30 put into the video text is a fixed literal.
											this.positionText.text = TextManager.translate["res_watch_video"].Replace("%1s", 30.ToString()).ToUpper();
										}
									}
								}
							}
						}
					}
				}
			}
		}

	}

	/// <summary>
	/// A chaque update, on appelle la méthode gestionTimer().
	/// </summary>
	void Update() {
		gestionTimer();
	}

	/// <summary>
	/// Méthode servant à gérer le fait d'ajouter le niveau et faire progresser le joueur dans les défis et paliers.
	/// </summary>
	void palierLevel() {

		// Counted on every call, win or loss.
		Manager.Instance.achievArcadeMode.val++;

		/*
		 * Cas d'incrémentation du score si gagnant (avec la condition false afin d'empêcher l'exécution du code si on a déjà gagné un palier auparavant). 
		 */
		if (incrementationPossible && palierValide) {
			Manager.Instance.niveauActuel++;

			// The step grows by 10 and caps at 70: 25, 35, 45, ... 65, then 70, 70. Targets run
			// 25, 60, 105.
			incrementation = incrementation + 10;

			if (incrementation > 70) {
				incrementation = 70;
			}

			objectifInt = objectifInt + incrementation;

			i++;

			incrementationPossible = false;

			/*
		 	* Cas d'incrémentation du score si perdant.
		 	*/
		} else {
			// On a loss the target still rises while incrementationPossible holds, but the level does not.
			if (incrementationPossible && !palierValide) {
				incrementation = incrementation + 10;

				if (incrementation > 70) {
					incrementation = 70;
				}

				objectifInt = objectifInt + incrementation;

				i++;
			}
		}

		/*
		 * Condition pour la remise à false du bool de win si le bool de incrementation est false.
		 */
		if (!incrementationPossible) {

			Manager.Instance.won = false;
		}
	}

	/// <summary>
	/// Method créée afin d'afficher le nom de la balle jouée au dessus de l'écran au joueur pourqu'il sache le joueur joué. S'affiche et cache le cadre de fond en même temps.
	/// </summary>
	public static void descrBall(int i) {

		// On affiche un text différent en fonction de l'id de la balle sélectionnée par le joueur mais seulement en jeu.
		if (Application.loadedLevelName.Equals("Ingame")) {

			CanvasInGame.Instance.ballName.GetComponent<Text>().enabled = true;

			if (i == 1) {
				CanvasInGame.Instance.ballName.text = TextManager.translate["res_baseball"].ToUpper();
			}

			if (i == 2) {
				CanvasInGame.Instance.ballName.text = TextManager.translate["res_bowlingball"].ToUpper();
			}

			if (i == 5) {
				CanvasInGame.Instance.ballName.text = TextManager.translate["res_soccerball"].ToUpper();
			}

			if (i == 4) {
				CanvasInGame.Instance.ballName.text = TextManager.translate["res_golfball"].ToUpper();
			}

			if (i == 3) {
				CanvasInGame.Instance.ballName.text = TextManager.translate["res_poolball"].ToUpper();
			}

			if (i == 6) {
				CanvasInGame.Instance.ballName.text = TextManager.translate["res_tennisball"].ToUpper();
			}

			if (i == 7) {
				CanvasInGame.Instance.ballName.text = TextManager.translate["res_volleyball"].ToUpper();
			}

			CanvasInGame.Instance.cadreBallName.GetComponent<Image>().enabled = true;
		}
		
		if (Application.loadedLevelName.Equals("Home")) {

			Menu.Instance.ballName.GetComponent<Text>().enabled = true;

			if (i == 1) {
				Menu.Instance.ballName.text = TextManager.translate["res_baseball"].ToUpper();
			}

			if (i == 2) {
				Menu.Instance.ballName.text = TextManager.translate["res_bowlingball"].ToUpper();
			}

			if (i == 5) {
				Menu.Instance.ballName.text = TextManager.translate["res_soccerball"].ToUpper();
			}

			if (i == 4) {
				Menu.Instance.ballName.text = TextManager.translate["res_golfball"].ToUpper();
			}

			if (i == 3) {
				Menu.Instance.ballName.text = TextManager.translate["res_poolball"].ToUpper();
			}

			if (i == 6) {
				Menu.Instance.ballName.text = TextManager.translate["res_tennisball"].ToUpper();
			}

			if (i == 7) {
				Menu.Instance.ballName.text = TextManager.translate["res_volleyball"].ToUpper();
			}
			
			Menu.Instance.cadreBallName.GetComponent<Image>().enabled = true;
		}
	}

	/// <summary>
	/// On gère l'affichage/insertion de valeurs dans le text concernant le timer en mode single palier, défi ou multi palier.
	/// On gère aussi l'apparition du text pour montrer le temps restant du défi challenge.
	/// De plus, on gère l'affichage du text contenant totor le reste du text affiché au joueur grace à la méthode translate.
	/// </summary>
	void gestionTimer() {

		// Gestion de l'affichage des différents Text.
		if (this.positionText.name.Equals("Palier")) {
			// Redrawn every frame so the "Palier" label follows objectifInt when it changes.
			this.positionText.text = objectifInt.ToString();
		} 

		/*
		 * Condition de début si on joue soit en mode palier solo ou palier multijoueur.
		 */
		if (Manager.Instance.actualMode.Equals(Manager.mode.SinglePalier) ||
		   Manager.Instance.actualMode.Equals(Manager.mode.MultiPalier)) {

			/*
			 * On met en place le timer de la partie en mode solo palier ou multi palier.
			 */ 
			if (this.positionText.name.Equals("Timer")) {

				// While a popup is up the start time keeps moving forward, which freezes the
				// countdown.
				if (Apparition.popIsUp) {
					Manager.Instance.startTime = Time.time;
				}

				/*
				 * Si on a soit gagné le palier ou perdu en solo, on bloc le timer à 0.
				 */
				if ((int)(31 + Manager.Instance.startTime - Time.time) > 0) {
					this.positionText.text = ((int)(31 + Manager.Instance.startTime - Time.time)).ToString();
					// testTimer holds last frame's shown second, so a tick or tock plays once per
					// second change, alternating.
					if (!positionText.text.Equals(testTimer) && !Apparition.popIsUp && !CanvasInGame.Instance.isGoodJob) {
						if (tic_tac) {
							tic_tac = false;
							// The sound is audible only in the last 10 seconds.
							if (31 + Manager.Instance.startTime - Time.time <= 10) {
								if (Manager.Instance.Son.val) {
									SoundEventManager.I.Play(Manager.Instance.sfx_timerTac);
								}
							}
						} else if (!tic_tac) {
							tic_tac = true;
							if (31 + Manager.Instance.startTime - Time.time <= 10) {
								if (Manager.Instance.Son.val) {
									SoundEventManager.I.Play(Manager.Instance.sfx_timerTic);
								}
							}
						}
					} 
					testTimer = ((int)(31 + Manager.Instance.startTime - Time.time)).ToString();
				} else {
					this.positionText.text = "0";
				}

				// The round ends at 30 s elapsed, while the display still reads 1; enJeu stops this
				// block repeating on later frames.
				if (30 + Manager.Instance.startTime - Time.time <= 0 && enJeu) {
					// Reaching the target exactly counts as a win.
					if (objectifInt <= Manager.Instance.score && enJeu) {

						// Si on a fait le score suffisant lors du compte à rebours, on affiche "Well Played" en texte.
						CanvasInGame.Instance.WP.text = TextManager.translate["res_well_played"].ToUpper();

						CanvasInGame.Instance.objectifText.text = TextManager.translate["res_objective_challenge_score"].Replace("%1d", UIText.objectifInt.ToString()).ToUpper();

						// palierValide is set first, so palierLevel counts this round as won.
						palierValide = true;
						palierLevel();
						enJeu = false;
						Manager.Instance.etatGame = Manager.etat.onEnd;
						if (Manager.Instance.Son.val) {
							SoundEventManager.I.Play(Manager.Instance.sfx_victory);
						}
						Apparition.palierTermine = true;

					} else {

						if (objectifInt > Manager.Instance.score && enJeu) {

							// Sinon si on n'a pas atteint l'objectif du score en.
							CanvasInGame.Instance.WP.text = string.Empty;

							CanvasInGame.Instance.objectifText.text = TextManager.translate["res_lose"].Replace("%1d", UIText.objectifInt.ToString()).ToUpper();

							Manager.Instance.ended = true;
							// A loss sends the level back to the first one.
							Manager.Instance.niveauActuel = Manager.level.Niveau1;

							palierValide = false;

							enJeu = false;

							// On met à jour les pannels de game over avec les scores obtenus.

							CanvasInGame.Instance.GJScoreText.text = Manager.Instance.score.ToString();

							if (Manager.Instance.highScorePalier.val<Manager.Instance.score) {
								Manager.Instance.highScorePalier.val=Manager.Instance.score;
							}

							CanvasInGame.Instance.GJHighScoreText.text = Manager.Instance.highScorePalier.val.ToString();
						

							// Score padded to five digits: 42 is sent as "00042".
							PluginScript.Instance.track("ingame/goodjob/arcade/" + Manager.Instance.score.ToString("00000"));

							// On remet le score à zéro, pour éviter le joueur lose ne réutilise les points déja gagnés.
							Manager.Instance.score = 0;

							Manager.Instance.etatGame = Manager.etat.onLose;

							// Si on était en mode solo palier, on affiche que c'est perdu si le joueur n'a pas respecté l'objectif à atteindre.
							if (this.positionText.gameObject.name.Equals("PalierSuivant") && Manager.Instance.actualMode.Equals(Manager.mode.SinglePalier)) {
								this.positionText.text = TextManager.translate["res_lose"].ToUpper();
							}

							if (Manager.Instance.Son.val) {
								SoundEventManager.I.Play(Manager.Instance.sfx_timerBuzzer);
							}



							// Stops further points from counting after the buzzer.
							Score.isIncrementable = false;

							SoundEventManager.I.StopLoopNow(Manager.Instance.sfx_ambiance_street);
							SoundEventManager.I.StopLoopNow(Manager.Instance.sfx_ambiance);


							Apparition.palierTermine = true;
						}
					}
				}

			}

			/*
			 * Condition pour si on joue en défi.				
			 */
		} else {

			if (Manager.Instance.actualMode.Equals(Manager.mode.SingleDefi)) {

				// defiTermine is set when a challenge ends; the "Restant" text clears once on the next
				// frame.
				if (defiTermine && this.positionText.name.Equals("Restant")) {
					defiTermine = false;

					this.positionText.text = string.Empty;
				}
				// If pour le timer du défi.
				if (this.positionText.name.Equals("Timer")) {

					if (Apparition.popIsUp) {
						Manager.Instance.startTime = Time.time;
					} else {
						if (!Apparition.popIsUp) {
							if ((int)(31 + Manager.Instance.startTime - Time.time) > 0) {
								this.positionText.text = ((int)(31 + Manager.Instance.startTime - Time.time)).ToString();
								if (!positionText.text.Equals(testTimer) && !Apparition.popIsUp && !CanvasInGame.Instance.isGoodJob) {
									if (tic_tac) {
										tic_tac = false;
										if (31 + Manager.Instance.startTime - Time.time <= 10) {
											if (Manager.Instance.Son.val) {
												SoundEventManager.I.Play(Manager.Instance.sfx_timerTac);
											}
										}
									} else if (!tic_tac) {
										tic_tac = true;
										if (31 + Manager.Instance.startTime - Time.time <= 10) {
											if (Manager.Instance.Son.val) {
												SoundEventManager.I.Play(Manager.Instance.sfx_timerTic);
											}
										}
									}
								} 
								testTimer = ((int)(31 + Manager.Instance.startTime - Time.time)).ToString();
							} else {
								this.positionText.text = "0";
							}
						}
					}

					// A challenge always ends as onLose once time runs out; its score is
					// SPScoreValue, not score.
					if (30 + Manager.Instance.startTime - Time.time <= 0 && enJeu) {

						// Resets the remaining shots to 20 for the next challenge.
						Manager.Instance.tirRestant = 20;

						palierValide = false;
						enJeu = false;

						if (Manager.Instance.highScoreDefi.val<Manager.Instance.SPScoreValue) {
							Manager.Instance.highScoreDefi.val=Manager.Instance.SPScoreValue;
						}

						CanvasInGame.Instance.GJHighScoreText.text = Manager.Instance.highScoreDefi.val.ToString();

						Manager.Instance.score = 0;
					
						Manager.Instance.etatGame = Manager.etat.onLose;
						if (Manager.Instance.Son.val) {
							SoundEventManager.I.Play(Manager.Instance.sfx_timerBuzzer);
						}

						SoundEventManager.I.StopLoopNow(Manager.Instance.sfx_ambiance_street);
						SoundEventManager.I.StopLoopNow(Manager.Instance.sfx_ambiance);


						defiTermine = true;

						PluginScript.Instance.track("ingame/goodjob/challenge/" + Manager.Instance.SPScoreValue.ToString("00000"));

						CanvasInGame.Instance.GJScoreText.text = Manager.Instance.SPScoreValue.ToString();

						// Cleared only after being tracked and written to the panel.
						Manager.Instance.SPScoreValue = 0;

						Apparition.palierTermine = true;
					}
				}
			} else {
				if (Manager.Instance.actualMode.Equals(Manager.mode.Free)) {

					if (this.positionText.name.Equals("Timer")) {
						// Free mode counts up in whole seconds from the start time with no end.
						this.positionText.text = ((int)(Time.time - Manager.Instance.startTime)).ToString();
					}
				}
			}
		}
	}

	/// <summary>
	/// Simple remise à départ du timer à la valeure time de la frame courante.
	/// </summary>
	public static void reinitialiserPalier() {
		// Restarts the countdown from this frame for the next step.
		Manager.Instance.startTime = Time.time;
	}



}
