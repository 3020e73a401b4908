/*
 * Holds the in-game canvas references and exposes the first instance as a static singleton that
 * Apparition reads. Awake destroys any later copy together with its object. Start activates the
 * pause and lose panels, resets the challenge achievement and score, activates one world root and
 * hides bgPub.
 */
using UnityEngine;
using UnityEngine.UI;

// Ce script assure le montage du Canvas lié au monde au lancement du niveau
public class CanvasInGame : MonoBehaviour 
{								
	public GameObject PALIER;
	public GameObject DEFI;
	public GameObject TRAIN;
	public GameObject BackGround;
	public GameObject PAUSE;
	public GameObject GJOB;

	public Text ScoreDefi;
	public Text ScorePalier;
	public Text TimerDefi;
	public Text DefiValue;
	public Text ballName;
	public GameObject cadreBallName;
	
	public GameObject okButton;
	public GameObject okText;
	public GameObject CheckMusic;
	public GameObject CheckSon;
	public GameObject Spheres;
	public Text explicationSkin;
	public GameObject training;
	
	public GameObject skinBasketBall;
	public GameObject skinBaseBall;
	public GameObject skinBowlingBall;
	public GameObject skinPoolBall;
	public GameObject skinGolfBall;
	public GameObject skinFootBall;
	public GameObject skinTennisBall;
	public GameObject skinVolleyBall;
	public GameObject World1;
	public GameObject World2;
	
	
	public GameObject rebond;
	public GameObject sansFaute;
	public GameObject score;

	public GameObject accompagneSkin;
	public GameObject ensemble;
	public GameObject cadeau;
	
	public Image sombre;

	public GameObject bowling;
	public GameObject baseBall;
	public GameObject basketBall;
	public GameObject pool;
	public GameObject golf;
	public GameObject foot;
	public GameObject tennis;
	public GameObject volleyBall;
	
	public GameObject effectLight1;

	private static CanvasInGame instance;
	public static CanvasInGame Instance {
		get {
			return instance;
		}
	}
	
	public GameObject GJCad1;
	public GameObject GJCad2;

	public GameObject flecheDIngame;
	public GameObject flecheGIngame;

	public GameObject pauseButton;

	public Text GJv1;
	public Text GJv2;

	public Text GJSTRv1;
	public Text GJSTRv2;

	public Text WP;

	public Text objectifText;
	public Text GJHighScoreText;
	public Text GJScoreText;
	public Text GJPanierText;
	public Text GJPieceText;
	
	public GameObject filetw1;
	public GameObject filetw2;

	/// <summary>
	/// True while the panel opened by Apparition on a loss is up; Apparition skips the Escape pause
	/// and the next-level coroutine meanwhile.
	/// </summary>
	public bool isGoodJob = false;

	public GameObject enough;
	public GameObject notEnough;

	public GameObject lumiereAllumee;
	public GameObject lumiereEteinte;

	public GameObject arrierePlan;

	public GameObject popUpVideo;
	
	void Awake()
	{
		// A second copy removes both the component and its game object, so instance keeps pointing
		// at the first.
		if (instance != null && instance != this) 
		{
			Destroy (this);
			Destroy (this.gameObject);
			return;
		} 
		else 
		{
			instance = this;
		}
	}
	
	void Start () 
	{

		
		PAUSE.SetActive(true);
		GJOB.SetActive(true);
		Manager.Instance.achievChallengeMode.val = 0;
		Manager.Instance.score = 0;
		// When world1bool is set, World2 is the root that gets activated.
		if(Manager.Instance.world1bool)
		{
			World2.gameObject.SetActive(true);
			World1.gameObject.SetActive(false);
		}
		else 
		{
			World1.gameObject.SetActive(true);
			World2.gameObject.SetActive(false);
		}

		bgPub.SetActive (false);
	}

	/// <summary>
	/// Hidden at Start; Apparition turns it on when it shows the lose panel.
	/// </summary>
	public GameObject bgPub;
}
