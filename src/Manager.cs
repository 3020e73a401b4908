/*
 * Keeps one game-wide object that holds saved preferences, the state of the current game, mode and
 * two-player match, the enums other code uses to name those states, and audio clip references.
 * Awake keeps the first instance alive across scene loads and destroys any later copy. Instance
 * searches the scene if no instance has registered yet. Start counts launches and may set the
 * rating-prompt flag, incrementNbrPiece counts the coin text up after a lost game, and
 * OnApplicationPause opens the pause menu while a game is running.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using Ionic.Zip;

public class Manager : MonoBehaviour
{
    public bool launchGame = true;
    //-----------------------// Player Preference & val are here basicly to save some datas
    public PlayerPreferenceSkin chooseSkin;
    /// <summary>
    /// Each PlayerPreference holds its stored value in val, which Start and incrementNbrPiece read
    /// and write.
    /// </summary>
    public PlayerPreference highScorePalier;
    public PlayerPreference highScoreDefi;
    public PlayerPreference Money;
    public PlayerPreference nbrParties;
    public PlayerPreference nbrLancementPartie;
    public PlayerPreference achievTotalPanier;
    public PlayerPreference achievArcadeMode;
    public PlayerPreference achievRebond;
    public PlayerPreference achievSkin;
    public PlayerPreference achievChallengeMode;
    public PlayerPreference achiev10InARow;
    public PlayerPreference achiev30InARow;
    public PlayerPreference achiev50InARow;
    public PlayerPreference achievFacebook;
    public PlayerPreference achievShare;
    public PlayerPreference achievNewsLetter;
    public PlayerPreference achievMoreGames;
    public PlayerPreferenceBool isTutorial;
    public PlayerPreferenceBool askvalue;
    public PlayerPreferenceBool noAsk;
    public PlayerPreferenceBool basketballBool;
    public PlayerPreferenceBool baseballBool;
    public PlayerPreferenceBool bowlingballBool;
    public PlayerPreferenceBool football;
    public PlayerPreferenceBool golfball;
    public PlayerPreferenceBool poolball;
    public PlayerPreferenceBool tennisball;
    public PlayerPreferenceBool volleyball;
    public PlayerPreferenceBool Music;
    public PlayerPreferenceBool Son;

    //-----------------------// Save some time
    public int panierDaffile = 15;
    public bool askRateUp;
    public bool ask4RateIsUp = false;

    //-----------------------// Choix en mode CLASSIQUE
    public int difficultyScore;
    public int rebondScore;
    public int difficultyRebond;

    //-----------------------//
    public bool world1bool;
    public bool world2bool;
    public bool escSombre = false;
    public bool popBack;

    //-----------------------//JEUX 2 JOUEURS
    public bool multi;
    public int NbrJoueur;

    public int scoreJ1;

    public int scoreJ2;

    public bool j1plays;
    public bool j2plays;

    public bool J1SOLO;

    public bool J2SOLO;

    public bool ended;

    public bool multiGameFinished;

    //-----------------------// Argent

    public string moneyString;

    // Enum de type de mouvements //

    //-----------------------//

    public enum typeMovement
    {
        horizon,
        verti,
        cirs1,
        cirs2,
        curvHaut,
        curvBas,
        infinis1,
        infinis2,
        tris1,
        tris2,
    }

    public typeMovement panierMov;

    //-----------------------// Valeurs changeant dans le mode Panier DaFile
    public int SPScoreValue = 1;
    public int tempsReduit = 0;

    //Power up mode panier da file
    public int tirRestant = 0;

    //-----------------------//
    public enum skin
    {
        basketball,
        baseball,
        bowlingball,
        poolball,
        golfball,
        football,
        tennisball,
        volleyball

    }

    public enum typePower
    {
        x3Score10sec,
        ralentirPanier,
        meteore,
        mitraillette,
        gainTemps,
        fissionFusion,
        FIREBALL,
        x5Combo10sec,
        gele
    }


    public enum etat
    {
        onPause,
        onResume,
        onEnd,
        onRestart,
        onLose
    }

    public enum level
    {
        /// <summary>
        /// The explicit 0 start maps Niveau1 through Niveau15 to the values 0 through 14.
        /// </summary>
        Niveau1 = 0,
        Niveau2, Niveau3,
        Niveau4,
        Niveau5,
        Niveau6,
        Niveau7,
        Niveau8,
        Niveau9,
        Niveau10,
        Niveau11,
        Niveau12,
        Niveau13,
        Niveau14,
        Niveau15
    }

    public enum type
    {
        Facile,
        Normal,
        Difficile
    }

    public defi typeDefi;

    public enum defi {
        PanierDaffileTemps,
        rebondMurTemps,
        scoreTemps
    }

    public bool won = false;

    public bool mIn;

    public bool mOut;

    public bool palier;

    public bool isClickedOnCadeau;

    public level niveauActuel;

	//-----------------------//
	
	public Vector3 mousePosition;

    public float hauteurPanier;

    public bool GoFaster;

    public int score = 0;

    public etat etatGame;

    public type difficulte;

    public string palierText;

    public enum mode
    {
        SingleDefi,
        MultiDefi,
        SinglePalier,
        MultiPalier,
        Free,
        Default
    }

    /// <summary>
    /// Starts as Default, the last member, not as the enum's first value, SingleDefi.
    /// </summary>
    public mode actualMode = mode.Default;

    public enum uiNavigation
    {
        UIHomeToMode,
        UIHomeToParametre,
        UIHomeToQuitter,
        UIParametreToHome,
        UIQuitterToHome,
        UIModeToHome,
        UIGoodJob,
        UIGJToHome,
        UIIngame
    }

    public uiNavigation naviguer;

    //pub
    public bool videoPopUp = false;
    public bool videoClickWait = false;

    public bool choixFait = false;

    public int nbrPieceOr = 0;

    /// <summary>
    /// Backing field for Instance, set by Awake on the copy that survives.
    /// </summary>
    private static Manager instance;

    public bool pauseResume;
    public float startTime;
    public bool comingFromPauseHome;
    public bool arrierePlanUp = false;

    public static Manager Instance
    {
        get
        {
            // Falls back to a scene search when no Awake has registered a Manager yet, so code
            // running before that still finds one. It returns null if the scene has no Manager.
            if (instance == null)
            {
                instance = FindObjectOfType <Manager>();
            }
            return instance;
        }
    }

    void Awake()
    {
        if (instance != null && instance != this)
        {
            // A duplicate loses both its component and its GameObject, and the return also skips
            // the startTime stamp.
            Destroy(this);
            Destroy(gameObject);
            return;
        } else
        {
            // gameServicesManager is marked to survive scene loads along with this object.
            DontDestroyOnLoad(gameServicesManager);
            DontDestroyOnLoad(gameObject);
            instance = this;
        }
        startTime = Time.time;    
    }
    
    /// <summary>
    /// Does nothing unless the game is in the onLose state. Otherwise it waits 1.5 s, clears
    /// tempsReduit, then counts the coin text up to Money.val.
    /// </summary>
    public IEnumerator incrementNbrPiece()
    {
        if (Instance.etatGame.Equals(Manager.etat.onLose))
        {
            yield return new WaitForSeconds(1.5f);
            Manager.Instance.tempsReduit = 0;
            for (int i = 0; i < Score.nbrPanier; i++)
            {
                // For n baskets, each step waits 1/(n+1) s and shows Money.val-(n-i-1). With n =
                // 4, it shows val-3, val-2, val-1 and val, 0.2 s apart, so the count takes 0.8 s.
                // With n = 0, nothing is written.
                yield return new WaitForSeconds(1f / (Score.nbrPanier + 1));
                // Chooses the field from the current Money.val on each step: GJSTRv1 below 100,
                // otherwise GJSTRv2.
                if (Instance.Money.val<100)
                {
                    CanvasInGame.Instance.GJSTRv1.text = (Instance.Money.val - (Score.nbrPanier - i-1)).ToString();
                }
                else
                {
                    CanvasInGame.Instance.GJSTRv2.text = (Instance.Money.val - (Score.nbrPanier - i-1)).ToString();
                }
            }
        }
    }

    /// <summary>
    /// A non-generic serializable subclass over skin, which gives chooseSkin a concrete field type.
    /// </summary>
    [System.Serializable]
    public class PlayerPreferenceSkin : PlayerPreferenceEnum<skin>
    {

    }

    void OnApplicationPause(bool pauseStatus)
    {
        // Acts only in the Ingame scene, while Time.timeScale is above 0 and isGoodJob is false.
        // It goes by these values rather than by pauseStatus, and calls the pause button's toggle
        // and its settings animation.
        if (Application.loadedLevelName.Equals("Ingame"))
        {
            if (Time.timeScale > 0 && !CanvasInGame.Instance.isGoodJob)
            {
                CanvasInGame.Instance.pauseButton.GetComponent<UIGestion>().pauseResumefct();
                CanvasInGame.Instance.pauseButton.GetComponent<SkinAnim>().settingsClicked();

            }

        }
    }

    #region Game Services Code

    /// <summary>
    /// Assigned in the Inspector; Awake passes it to DontDestroyOnLoad.
    /// </summary>
    public GameObject gameServicesManager;

    #endregion

            void Start()
    {
        // Reports the home screen to PluginScript's tracking. The launch counter is then raised
        // before the checks, so the first launch is tested with the value 1.
        PluginScript.Instance.track("home");
        videoClickWait = false;
        nbrLancementPartie.val += 1;
        // Flags the rating prompt every 6th game played (none played yet is not a 6th) or every
        // 11th launch.
        if (nbrParties.val > 0 && nbrParties.val % 6 == 0 || nbrLancementPartie.val % 11 == 0)
        {
            // On an 11th launch, the counter moves one past the multiple, so 11 becomes 12 and the
            // next match comes at 22.
            if(nbrLancementPartie.val % 11 == 0)
            {
                nbrLancementPartie.val += 1;
            }
            askvalue.val = true;
        }

    }

    #region Music and sound




    public RefAudioClip sfx_rebond1;
    public RefAudioClip sfx_rebond2;
    public RefAudioClip sfx_rebond3;
    public RefAudioClip sfx_rimShot;
    public RefAudioClip sfx_perfectPanier;
    public RefAudioClip sfx_Launch;
    public RefAudioClip sfx_backBoard;
    public RefAudioClip music_menu;
    public RefAudioClip sfx_ambiance;
    public RefAudioClip sfx_ambiance_street;
    public RefAudioClip sfx_points2;
    public RefAudioClip sfx_points3;
    public RefAudioClip sfx_timerBuzzer;
    public RefAudioClip sfx_timerTac;
    public RefAudioClip sfx_timerTic;
    public RefAudioClip sfx_victory;
    public RefAudioClip sfx_menuBack;
    public RefAudioClip sfx_menuClick;
    public RefAudioClip sfx_nextScreen;
    public RefAudioClip sfx_roulette;
    public RefAudioClip sfx_skin;
    public RefAudioClip sfx_piece;


    #endregion
}
