/*
 * Lets the player grab a ball with a press on it, drag it along a path that bends from vertical to
 * horizontal, and throw it on release. Each Update maps the pointer into the game's coordinates
 * and stores it in Manager.mousePosition. A press inside one of three zones around the ball picks
 * the starting LY mode and sets enterLoop. While the ball is held, gestionCasY and gestionCasX
 * switch modes at fixed thresholds and gestionLerpXY eases the ball toward a target. On release,
 * launchBall turns the drag into a force; the static onlyOne flag allows one held ball at a time.
 */
using UnityEngine;

public class BallMovement : MonoBehaviour {

	public enum lerpX
	{
		limiteG,
		centre,
		limiteD
	}
	public enum lerpY
	{
		vertical,
		horizontal,
		stop
	}

	/// <summary>
	/// Rescale the camera's world point: x is multiplied by 2.22, and y is offset by 1.154,
	/// multiplied by 1.81, then reduced by 2.52.
	/// </summary>
	private const float CAMERA_X_H = 2.22f;
	private const float CAMERA_Y_H = 1.81f;
	private const float CAMERA_Y_P = 1.154f;

	public GameObject BasketBall;

	
	/// <summary>
	/// Set when the release lies left of the measurement start, so the horizontal speed comes back
	/// negative; that same call clears it.
	/// </summary>
	private bool vitesseFlag;

	private lerpX LX;
	private lerpY LY;
	private bool limiteD;
	private bool centre;
	private bool limiteG;

	private bool enterLoop;
	/// <summary>
	/// Shared by every BallMovement: true while no ball is held.
	/// </summary>
	private static bool onlyOne;

	/// <summary>
	/// Start time of the speed measurement, paired with starterPositionVitesse; the vitesse
	/// positions are the ball's own, the mouse positions are the pointer's at press and release.
	/// </summary>
	private float starterTimer;

	private Vector3 starterPositionMouse;
	private Vector3 endPositionMouse;
	private Vector3 starterPositionVitesse;
	private Vector3 endPositionVitesse;


	void Awake()
	{
		Manager.Instance.tirRestant = 20; 

		// Fills the static list with the first three BallMovement objects under the ball's parent;
		// fewer than three makes these lines throw.
		listGO[0] = BasketBall.transform.parent.GetComponentsInChildren<BallMovement>()[0].gameObject;
		listGO[1] = BasketBall.transform.parent.GetComponentsInChildren<BallMovement>()[1].gameObject;
		listGO[2] = BasketBall.transform.parent.GetComponentsInChildren<BallMovement>()[2].gameObject;
		
		// Raising the angular velocity cap above the default lets the ball spin faster after a
		// throw.
		this.GetComponent<Rigidbody>().maxAngularVelocity = 300;	
	}
	
	static GameObject[] listGO = new GameObject[3];

	void Start () 
	{
		onlyOne = true;
	}
	
	void Update () 
	{
		
		// Projects the pointer at depth 2 in front of the main camera; a world x of 0.5 then
		// becomes 1.11.
		Manager.Instance.mousePosition = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y,2.0f));
		Manager.Instance.mousePosition.x = Manager.Instance.mousePosition.x * CAMERA_X_H;
		Manager.Instance.mousePosition.y = CAMERA_Y_H * (Manager.Instance.mousePosition.y + CAMERA_Y_P) - 2.52f;
		
		if(Input.GetMouseButtonDown(0))
		{
			starterPositionMouse = Manager.Instance.mousePosition;
		}
		// While held, the body is frozen in rotation and velocity and moved only by gestionLerpXY,
		// with gravity off on BasketBall.
		if(enterLoop)
		{
			this.GetComponent<Rigidbody>().rotation = Quaternion.identity;
			this.GetComponent<Rigidbody>().velocity = Vector3.zero;
			this.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
			
			Manager.Instance.mousePosition.z = 0.0f;
			gestionCasY();
			gestionCasX();
			gestionLerpXY();
			
			
			BasketBall.GetComponent<Rigidbody>().useGravity = false;
		}
		else
		{
			// Every zone needs x within 0.3 of twice the ball's x and the ball ahead of z -0.5.
			// Above 1.94, y must fall in a band around 1.59 times the ball's y. From 1.33 to 1.94,
			// y must fall within 0.25 of a line in the ball's z. At or below 1.33, any height is
			// accepted.
			if(Input.GetMouseButtonDown(0) && 
			   Manager.Instance.mousePosition.x < 2*transform.position.x + 0.3f && 
			   Manager.Instance.mousePosition.x > 2*transform.position.x - 0.3f && 
			   transform.position.z > -0.5f && 
			   Manager.Instance.mousePosition.y > 1.94f && 
			   Manager.Instance.mousePosition.y > 1.59f*transform.position.y - 0.02f && 
			   Manager.Instance.mousePosition.y < 1.59f*transform.position.y + 0.48f && onlyOne)
			{
				
				LY = lerpY.vertical;
				onlyOne = false;
				// The first grab during the tutorial restores normal time and ends the tutorial.
				if(Manager.Instance.isTutorial.val)
				{
					Time.timeScale = 1.0f;
					Manager.Instance.isTutorial.val = false;
				}
				enterLoop = true;
			}
			else if(Input.GetMouseButtonDown(0) && 
			        Manager.Instance.mousePosition.x < 2*transform.position.x + 0.3f && 
			        Manager.Instance.mousePosition.x > 2*transform.position.x - 0.3f && 
			        transform.position.z > -0.5f && 
			        Manager.Instance.mousePosition.y <= 1.94f && 
			        Manager.Instance.mousePosition.y > 1.33f && 
			        Manager.Instance.mousePosition.y - 1.95f > -1.087f*transform.position.z - 0.25f && 
			        Manager.Instance.mousePosition.y - 1.95f < -1.087f*transform.position.z + 0.25f  && onlyOne)
			{
				LY = lerpY.horizontal;
				if(Manager.Instance.isTutorial.val)
				{
					Time.timeScale = 1.0f;
					Manager.Instance.isTutorial.val = false;
				}
				onlyOne = false;
				enterLoop = true;
			}
			else if(Input.GetMouseButtonDown(0) && 
			        Manager.Instance.mousePosition.x < 2*transform.position.x + 0.3f && 
			        Manager.Instance.mousePosition.x > 2*transform.position.x - 0.3f && 
			        transform.position.z > -0.5f && 
			        Manager.Instance.mousePosition.y <= 1.33f && onlyOne)
			{
				LY = lerpY.stop;
				onlyOne = false;
				if(Manager.Instance.isTutorial.val)
				{
					Time.timeScale = 1.0f;
					Manager.Instance.isTutorial.val = false;
				}
				enterLoop = true;
			}
		}
		
		
		// Release raises testPanier2 on the ball's Score, counts a shot, frees onlyOne, records
		// end positions and throws.
		if(Input.GetMouseButtonUp(0) && enterLoop)
		{
			BasketBall.gameObject.GetComponent<Score>().testPanier2 = true;
			if(Manager.Instance.Son.val)
			{
				SoundEventManager.I.Play(Manager.Instance.sfx_Launch,0f);
			}
			Manager.Instance.tirRestant--;
			onlyOne = true;
			endPositionMouse = Manager.Instance.mousePosition;
			endPositionVitesse = transform.position;
			enterLoop = false;
			launchBall();
			starterTimer = Time.time;
		}
		
		// The measurement restarts on each press and whenever the ball is within 0.01 of its
		// vertical target height or 0.05 of its target x, except in horizontal mode. Backdating by
		// 0.05 s keeps the elapsed time above zero.
		if(Input.GetMouseButtonDown(0) ||
		   (transform.position.y - (Manager.Instance.mousePosition.y*0.62f - 0.1f) < 0.01f && 
		 transform.position.y - (Manager.Instance.mousePosition.y*0.62f - 0.1f) > -0.01f || 
		 transform.position.x - Manager.Instance.mousePosition.x*0.484f < 0.05f && 
		 transform.position.x - Manager.Instance.mousePosition.x*0.484f > -0.05f) && 
		   !LY.Equals(lerpY.horizontal))
		{
			starterTimer = Time.time - 0.05f;
			starterPositionVitesse = transform.position;
		}
	}
	
	void gestionCasY()
	{
		// Modes follow the mapped y: above 1.94 is vertical, 1.33 to 1.94 horizontal, and at or
		// below 1.33 stop. Each frame moves at most one step.
		if(LY.Equals(lerpY.vertical))
		{
			if(Manager.Instance.mousePosition.y <= 1.94f)
			{
				LY = lerpY.horizontal;
			}
		}
		else if(LY.Equals(lerpY.horizontal))
		{
			if(Manager.Instance.mousePosition.y > 1.94f)
			{
				LY = lerpY.vertical;
			}
			else if(Manager.Instance.mousePosition.y <= 1.33f)
			{
				LY = lerpY.stop;
			}
		}
		else if(LY.Equals(lerpY.stop) && Manager.Instance.mousePosition.y > 1.33f)
		{
			LY = lerpY.horizontal;
		}
	}
	
	void gestionCasX()
	{
		
		// Thresholds at ±0.93 split x into three modes; in the outer two the ball's x target is
		// pinned at that limit.
		if(LX.Equals(lerpX.limiteG))
		{
			if(Manager.Instance.mousePosition.x <= 0.93f)
			{
				LX = lerpX.centre;
			}
			
		}
		else if(LX.Equals(lerpX.centre))
		{
			if(Manager.Instance.mousePosition.x >= 0.93f)
			{
				LX = lerpX.limiteG;
			}
			else if(Manager.Instance.mousePosition.x <= -0.93f)
			{
				LX = lerpX.limiteD;
			}
		}
		else if(LX.Equals(lerpX.limiteD))
		{
			if(Manager.Instance.mousePosition.x > -0.93f)
			{
				LX = lerpX.centre;
			}
		}
		
	}
	
	void gestionLerpXY()
	{
		// a is the clamped x target, then scaled by 0.484, so a pointer x of 0.5 in centre mode
		// gives a ball x of 0.242.
		float a = 0.0f;
		if(LX.Equals(lerpX.limiteG))
		{
			a = 0.93f;
		}
		else if(LX.Equals(lerpX.limiteD))
		{
			a = -0.93f;
		}
		else  if(LX.Equals(lerpX.centre))
		{
			a = Manager.Instance.mousePosition.x;
		}
		
		if(LY.Equals(lerpY.vertical))
		{
			// A Lerp factor of 12*deltaTime covers a fixed share of the remaining gap each frame,
			// about 20% at 60 fps.
			transform.position = Vector3.Lerp(transform.position, new Vector3(a*0.484f, Manager.Instance.mousePosition.y*0.62f - 0.1f, Manager.Instance.mousePosition.z), 12*Time.deltaTime);
		}
		else if(LY.Equals(lerpY.horizontal))
		{
			// In horizontal mode the height stays at 1.08 and z follows the pointer: y 1.5 gives z
			// (1.95 - 1.5)*0.92 = 0.414.
			transform.position = Vector3.Lerp(transform.position, new Vector3(a*0.484f , 1.08f, (1.95f - Manager.Instance.mousePosition.y)*0.92f), 12*Time.deltaTime);
		}
		else if(LY.Equals(lerpY.stop))
		{
			transform.position = Vector3.Lerp(transform.position, new Vector3(a*0.484f, 1.08f, 0.55f), 12*Time.deltaTime);
		}
	}
	
	/// <summary>
	/// Returns 0 when the pointer rose less than 0.005 since the press. Otherwise the speed is
	/// measured only for releases at y 1.94 or higher; below that it stays 0.15. It is multiplied
	/// by 15 unless the ball drifted more than 0.25 sideways.
	/// </summary>
	float calculVitesseVectorielVertical()
	{
		float vitesseVectorielle = 0.15f;
		if((endPositionMouse.y - starterPositionMouse.y) < 0.005f)
		{
			vitesseVectorielle = 0;
		}
		else if(Time.time - starterTimer == 0)
		{
			vitesseVectorielle = 0;
		}
		else
		{
			if(Manager.Instance.mousePosition.y >= 1.94f)
			{
				vitesseVectorielle = Vector2.Distance(new Vector2(starterPositionVitesse.y,1), new Vector2(endPositionVitesse.y,1))/(Time.time - starterTimer);
			}
			
			if(starterPositionVitesse.x - endPositionVitesse.x > 0.25f || starterPositionVitesse.x - endPositionVitesse.x < -0.25f)
			{
			}
			else
			{
				if(vitesseVectorielle < 0.01f)
				{
					vitesseVectorielle = 0.3f;
				}
				vitesseVectorielle = vitesseVectorielle*15;
			}
			
			// Piecewise map, continuous at 2.5: a speed of 0.2 becomes 3.0 after the multiply,
			// then 0.95 + 0.06 = 1.01. At 10 and above it is 1.15.
			if(vitesseVectorielle <= 0)
			{
				vitesseVectorielle = 0f;
			}
			else if(vitesseVectorielle < 2.5f)
			{
				vitesseVectorielle = 0.4f*vitesseVectorielle;
			}
			else if(vitesseVectorielle >= 2.5f && vitesseVectorielle < 10f)
			{
				vitesseVectorielle = 0.95f + 0.02f*vitesseVectorielle;
			}
			else
			{
				vitesseVectorielle = 1.15f;
			}
		}
		return vitesseVectorielle;
	}
	
	float calculVitesseVectorielHorizontal()
	{
		float vitesseVectorielle;
		if(Time.time - starterTimer == 0)
		{
			vitesseVectorielle = 0;
		}
		// Absolute x distance between the measurement start and the release.
		vitesseVectorielle = Vector2.Distance(new Vector2(starterPositionVitesse.x,0), new Vector2(endPositionVitesse.x,0));
		if(starterPositionVitesse.x > endPositionVitesse.x)
		{
			vitesseFlag = true;
		}

		if(vitesseFlag)
		{
			vitesseFlag = false;
			return (-vitesseVectorielle);
		}
		else
		{
			return vitesseVectorielle;
		}
	}
	
	
	
	void launchBall()
	{	
		// At release height 2 the force is (170h, 276s, -130s), where h is the horizontal value
		// and s the vertical one. Each unit above 2 lowers the y force by 23.3 and raises the z
		// force by 11.67. For example, h 0.1 and s 1.0 give (17, 276, -130).
		Vector3 force = new Vector3(calculVitesseVectorielHorizontal()*170, (276f - (23.3f*(Manager.Instance.mousePosition.y - 2))) * calculVitesseVectorielVertical(), (-130f + (11.67f*(Manager.Instance.mousePosition.y - 2))) * calculVitesseVectorielVertical());
		starterTimer = Time.time;
		
		BasketBall.GetComponent<Rigidbody>().useGravity = true;
		BasketBall.GetComponent<Rigidbody>().AddForce(force);
	}







}
