/*
 * Sets up the main menu. Awake registers one Menu that Instance returns. Start shows the mode,
 * quit and settings panels, fills in a translated text, and swaps in an alternative entry on
 * Amazon builds. It also signs in to game services on the first launch, keeps the game-services
 * button in step with sign-in results, and starts ads where they are supported. Most public fields
 * are panels, texts and buttons assigned in the Inspector.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using AndroidPlugin;

public class Menu : MonoBehaviour
{
    public GameObject HOME;
    public GameObject QUIT;
    public GameObject MODE;
    public GameObject PARA;
    public GameObject NBRJ;
    public GameObject FREE;
    public GameObject CheckMusic;
    public GameObject CheckSon;


    private static Menu instance;

    #region Description Skin

    public Text skinDescription;

    #endregion

    #region MsgCoin
    public Text ModeMSTRv1;
    public Text SetMSTRv1;
    public Text ModeMSTRv2;
    public Text SetMSTRv2;
    public Text PARAv1;
    public Text PARAv2;
    public Text MODEv1;
    public Text MODEv2;

    public Text explicationSkin;

    #endregion

    #region Changement skin
    public Text ballName;
    public GameObject cadreBallName;
    //--------------------------Boutons OK / BACK--------------------//
    public GameObject okButton;
    public GameObject okText;

    //--------------------------Skin2DMenu--------------------//
    public GameObject ensemble;
    public GameObject cadeau;
    public UnityEngine.UI.Image sombre;
    public GameObject bowling;
    public GameObject baseBall;
    public GameObject basketBall;
    public GameObject pool;
    public GameObject golf;
    public GameObject foot;
    public GameObject tennis;
    public GameObject volleyBall;
    public GameObject effectLight1;

    #endregion

    #region Nbr Joueur (fleche + background)

    public GameObject PARACad1;
    public GameObject PARACad2;
    public GameObject MODECad1;
    public GameObject MODECad2;

    #endregion

    #region Game Center and App Rater PopUP
    public GameObject gameCenterPopUp;
    public GameObject flecheDMenu;
    public GameObject flecheGMenu;
    public GameObject ask4RatePopUp;

    public GameObject coche;

    #endregion

    #region Connection UI
    public GameObject Connection;
    #endregion

    //-----------GC & Achiev UI-----------//
    public GameObject leaderBoard;
    public GameObject achievement;

    public GameObject accompagneSkin;

    public GameObject popUpVideo;

    public GameObject arrierePlan;

    public GameObject skins3D;

    public GameObject ModeNotEnough;
    public GameObject ParaNotEnough;

    public GameObject GCAndroid;
    public GameObject GCIos;

    public GameObject amazon_AOTD;
    public GameObject amazon_News;
    public GameObject amazon_MoreGames;
    public GameObject amazon_OtherGames;
    public GameObject amazon_ReplaceOtherGames;
    public GameObject amazon_GC;

    public PlayerPreferenceBool firstLaunched;

    /// <summary>
    /// Unlike Manager, this keeps nothing across scene loads and has no scene search. A duplicate
    /// is destroyed and the first Menu stays registered.
    /// </summary>
    void Awake()
    {
        if (instance != null && instance != this)
        {
            Destroy(this);
            Destroy(gameObject);
            return;
        }
        instance = this;
    }

    /// <summary>
    /// Returns null until a Menu's Awake has run.
    /// </summary>
    public static Menu Instance
    {
        get
        {
            return instance;
        }
    }

    public GameObject bgPub;

    void Start()
    {
        MODE.SetActive(true);
        QUIT.SetActive(true);
        PARA.SetActive(true);
        // Reads res_explication_skin from TextManager.translate and shows it in upper case.
        explicationSkin.text = TextManager.translate["res_explication_skin"].ToUpper();
        // On Amazon, the AOTD, News, MoreGames, OtherGames and GC entries are hidden and
        // amazon_ReplaceOtherGames is shown instead.
        if (AndroidPlugin.Core.IsAmazon())
        {
            amazon_AOTD.SetActive(false);
            amazon_News.SetActive(false);
            amazon_MoreGames.SetActive(false);
            amazon_OtherGames.SetActive(false);
            amazon_GC.SetActive(false);
            amazon_ReplaceOtherGames.SetActive(true);
        }
        GCAndroid.SetActive(true);
        // firstLaunched is saved as true after the first sign-in call, so later starts skip the
        // automatic signIn.
        if (!firstLaunched.val)
        {
            GameServices.signIn();
            firstLaunched.val = true;
        }
        // Sets the button's state now, then subscribes the same method to the succeeded, canceled
        // and failed sign-in events, so any later result refreshes it.
        GCAndroid.GetComponent<UIGestion>().switchGc_state();
        CollectionEventManager.eventGameServices_onSignInSucceeded += GCAndroid.GetComponent<UIGestion>().switchGc_state;
        CollectionEventManager.eventGameServices_onSignInCanceled += GCAndroid.GetComponent<UIGestion>().switchGc_state;
        CollectionEventManager.eventGameServices_onSignInFailed += GCAndroid.GetComponent<UIGestion>().switchGc_state;

        // Ads are initialized only where Advertisement reports support. Only in that case does the
        // OK button's UIGestion move the UI to HOME.
        if (Advertisement.isSupported)
        {
            Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", false);
            okButton.GetComponent<UIGestion>().moveUI(HOME,true);
        }
        // bgPub is hidden at the end of Start whether or not ads were set up.
        bgPub.SetActive(false);
    }
}
