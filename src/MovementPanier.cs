/*
 * Moves the attached object along one of several looping paths each frame: straight
 * back-and-forth, circle, arc, figure-eight or triangle. Manager.Instance.panierMov picks the path
 * and the static vitessePanier scales the per-frame step. Update dispatches to one path method,
 * and each path method first calls repositionnement, which walks the object to that path's start
 * point and returns true until it arrives; mauvaisePosition is then cleared and the path itself
 * runs. Path progress lives in static fields (direction, incrementCirculaire, eI, eT) that all
 * modes and instances share, so a new mode starts from whatever state the previous mode left.
 */
using UnityEngine;

public class MovementPanier : MonoBehaviour {

  private GameObject panier;
  /// <summary>
  /// Static and shared by the horizontal, vertical and arc modes; each method tests only for its
  /// own values, so a value left by another mode falls to that method's else branch.
  /// </summary>
  private static string direction = "right";
  /// <summary>
  /// While true, the path methods first walk the object to their start point; the first frame on
  /// which repositionnement reports arrival sets it false, and later frames skip repositioning
  /// until it is set true again.
  /// </summary>
  public static bool mauvaisePosition = true;
  private bool curveBas;

  public static int compteur;
  public static float vitessePanier;
  /// <summary>
  /// Frame counter that drives the circle, arc and figure-eight angles; it changes only while
  /// Time.timeScale is non-zero.
  /// </summary>
  public static int incrementCirculaire;
  /// <summary>
  /// Which figure-eight segment is running: c1 and c2 are the right and left loops, d1 and d2 the
  /// diagonals that join them.
  /// </summary>
  public static etatInfini eI;
  /// <summary>
  /// Triangle leg in progress; Start does not reset it, so as a static it begins at p1 and keeps
  /// its leg across instances and mode switches.
  /// </summary>
  public static etatTriangle eT;

  public enum etatInfini {
    c1, d1, c2, d2
  }

  public enum etatTriangle {
    p1, p2, p3
  }

  // Use this for initialization
  void Start () {
    // d1 is the diagonal through (0, 2.46), the figure-eight start point, so a fresh figure-eight
    // begins mid-diagonal.
    eI = etatInfini.d1;
    panier = gameObject;
    direction = "right";
  }
	
	// Update is called once per frame
	void Update () {

    if (!Apparition.popIsUp)
    {
      // Zero speed freezes the object; it also keeps a = 0 out of the a / Mathf.Abs(a) sign terms
      // and the 5 / a reseeds below.
      if (vitessePanier != 0)
      {
        // A panierMov value that matches none of these branches leaves the object where it is.
        if (Manager.Instance.panierMov.Equals(Manager.typeMovement.horizon))
        {
          mouvementPanierHorizontal(vitessePanier);
        }
        else if (Manager.Instance.panierMov.Equals(Manager.typeMovement.verti))
        {
          mouvementPanierVertical(vitessePanier);
        }
        else if (Manager.Instance.panierMov.Equals(Manager.typeMovement.cirs1))
        {
          mouvementPanierCirculaire(vitessePanier);
        }
        else if (Manager.Instance.panierMov.Equals(Manager.typeMovement.cirs2))
        {
          // cirs2 and curvBas pass a negated speed; the called methods read its sign as the choice
          // of the mirrored path.
          mouvementPanierCirculaire(-vitessePanier);
        }
        else if (Manager.Instance.panierMov.Equals(Manager.typeMovement.curvHaut))
        {
          mouvementPanierCurve(vitessePanier);
        }
        else if (Manager.Instance.panierMov.Equals(Manager.typeMovement.curvBas))
        {
          mouvementPanierCurve(-vitessePanier);
        }
        else if (Manager.Instance.panierMov.Equals(Manager.typeMovement.infinis1))
        {
          mouvementPanierInfiniS1(vitessePanier);
        }
        else if (Manager.Instance.panierMov.Equals(Manager.typeMovement.infinis2))
        {
          mouvementPanierInfiniS2(vitessePanier);
        }
        else if (Manager.Instance.panierMov.Equals(Manager.typeMovement.tris1))
        {
          mouvementPanierTriangleS1(vitessePanier);
        }
        else if (Manager.Instance.panierMov.Equals(Manager.typeMovement.tris2))
        {
          mouvementPanierTriangleS2(vitessePanier);
        }
      }
    }

  }

  void mouvementPanierEspace(float vitesse, float posX, float posY, float posZ)
  {
    // The Lerp fraction is vitesse * 0.2 * deltaTime; at vitesse 5 and 60 fps it closes 1/60 of
    // the remaining gap each frame, so the object eases in rather than stepping at a constant
    // speed.
    vitesse = vitesse * 0.2f;
    panier.transform.position = Vector3.Lerp(panier.transform.position, new Vector3(posX, posY, posZ), vitesse * Time.deltaTime);
  }

  /// <summary>
  /// Moves x and y independently by vitesse per call toward (x, y) and fixes z at -2.22; returns
  /// true while the object was more than 0.003 away and mauvaisePosition held.
  /// </summary>
  bool repositionnement(float vitesse, float x, float y)
  {
    vitesse = Mathf.Abs(vitesse);
    if(Vector3.Distance(panier.transform.position, new Vector3(x, y, -2.22f)) > 0.003f && mauvaisePosition)
    {
      // Within two steps of the target an axis snaps instead of stepping, so it cannot oscillate
      // around it; at a = 5 the step is 5 * 0.0004486 = 0.002243 and the snap window is ±0.004486.
      if(panier.transform.position.x < x - 2f * vitesse)
      {
        panier.transform.position = new Vector3(panier.transform.position.x + vitesse, panier.transform.position.y, -2.22f);
      }
      else if (panier.transform.position.x > x + 2f * vitesse)
      {
        panier.transform.position = new Vector3(panier.transform.position.x - vitesse, panier.transform.position.y, -2.22f);
      }
      else
      {
        panier.transform.position = new Vector3(x, panier.transform.position.y, -2.22f);
      }

      if (panier.transform.position.y < y - 2f * vitesse)
      {
        panier.transform.position = new Vector3(panier.transform.position.x, panier.transform.position.y + vitesse, -2.22f);
      }
      else if (panier.transform.position.y > y + 2f * vitesse)
      {
        panier.transform.position = new Vector3(panier.transform.position.x, panier.transform.position.y - vitesse, -2.22f);
      }
      else
      {
        panier.transform.position = new Vector3(panier.transform.position.x, y, -2.22f);
      }

      // Returns true even on the frame that snaps onto the target; the caller's path starts on the
      // next frame, when the distance is 0.
      return true;
    }
    else
    {
      return false; 
    }
  }

  void mouvementPanierHorizontal(float a)
  {
    // The reposition step a * 0.0004486 equals the patrol step 0.002243 * (a / 5), so the object
    // keeps one speed throughout.
    if (!repositionnement(a * 0.0004486f, 0.25f, 2.46f))
    {
      mauvaisePosition = false;
      // Direction changes only once the object passes ±0.25, so it bounces between about -0.25 and
      // 0.25 and can overshoot by up to one step; between the bounds it keeps its last direction.
      if (panier.transform.position.x > 0.25f)
      {
        direction = "right";
      }
      else if (panier.transform.position.x < -0.25f)
      {
        direction = "left";
      }
      else
      {
      }
      // "right" moves toward negative x and any other value moves toward positive x; starting
      // exactly at 0.25 with "right" set by Start, the first leg heads left.
      if (direction.Equals("right"))
      {
        panier.transform.position = new Vector3(panier.transform.position.x - 0.002243f * (a / 5), panier.transform.position.y, -2.22f);
      }
      else
      {
        panier.transform.position = new Vector3(panier.transform.position.x + 0.002243f * (a / 5), panier.transform.position.y, -2.22f);
      }
    }
  }

  void mouvementPanierVertical(float a)
  {
    if (!repositionnement(a * 0.0004486f, 0f, 2.71f))
    {
      mauvaisePosition = false;
      // Bounces between y 2.16 and 2.71; any direction other than "up", including the "right" set
      // by Start, moves down, so the first leg from 2.71 descends.
      if (panier.transform.position.y > 2.71f)
      {
        direction = "down";
      }
      else if (panier.transform.position.y < 2.16f)
      {
        direction = "up";
      }
      else
      {
      }
      if (direction.Equals("up"))
      {
        panier.transform.position = new Vector3(panier.transform.position.x, panier.transform.position.y + 0.002243f * (a / 5), -2.22f);
      }
      else
      {
        panier.transform.position = new Vector3(panier.transform.position.x, panier.transform.position.y - 0.002243f * (a / 5), -2.22f);
      }
    }
  }

  void mouvementPanierCirculaire(float a)
  {
    // The start point is (0.25, 2.46) for positive a and (-0.25, 2.46) for negative a, which is
    // where the circle sits when incrementCirculaire is 0.
    if (!repositionnement(a * 0.0004486f, a / Mathf.Abs(a) * 0.25f, 2.46f))
    {
      mauvaisePosition = false;
      // Circle of radius 0.25 round (0, 2.46); the angle grows by |a| * π / 2000 per frame, so at
      // a = 5 a lap takes 800 frames, and a negative a flips x so the mirrored circle runs the
      // other way.
      panier.transform.position = new Vector3(a / Mathf.Abs(a) * 0.25f * Mathf.Cos(a * incrementCirculaire * Mathf.PI / 2000), 2.46f + 0.25f * Mathf.Sin(a / Mathf.Abs(a) * a * incrementCirculaire * Mathf.PI / 2000), -2.22f);

      // Holding the counter while timeScale is 0 keeps the object still on its current point.
      if (Time.timeScale != 0f)
      {
        incrementCirculaire++;
      }
    }
  }

  void mouvementPanierCurve(float a)
  {
    // A negative speed picks the lower arc; a is made positive, so only curveBas carries the choice.
    curveBas = a < 0;
    if(a < 0)
    {
      a *= -1;
    }

    // a is positive here, so a / Mathf.Abs(a) is 1 and both arcs start from (0.25, 2.46).
    if (!repositionnement(a * 0.0004486f, a / Mathf.Abs(a) * 0.25f, 2.46f))
    {
      mauvaisePosition = false;
      if (!curveBas)
      {
        // Upper arc of radius 0.25√2 ≈ 0.354 round (0, 2.21) at angle π/4 + a·i·π/2000; i = 0
        // gives (0.25, 2.46), and at i = 1000 / a the angle is 3π/4, giving (-0.25, 2.46).
        panier.transform.position = new Vector3(Mathf.Sqrt(2) * 0.25f * Mathf.Cos(Mathf.PI / 4 + a / Mathf.Abs(a) * (a * incrementCirculaire * Mathf.PI) / 2000), 2.21f + 0.25f * Mathf.Sqrt(2) * Mathf.Sin(Mathf.PI / 4  + a * incrementCirculaire * Mathf.PI / 2000), -2.22f);
      }
      else
      {
        // The lower arc mirrors the upper one about y = 2.46 through y = 2.71 - 0.354·sin(angle),
        // so the same angles reach the same end points while the arc bows downward.
        panier.transform.position = new Vector3(Mathf.Sqrt(2) * 0.25f * Mathf.Cos(Mathf.PI / 4 + a / Mathf.Abs(a) * (a * incrementCirculaire * Mathf.PI) / 2000), 2.76f - (0.05f + 0.25f * Mathf.Sqrt(2) * Mathf.Sin(Mathf.PI / 4 + a * incrementCirculaire * Mathf.PI / 2000)), -2.22f);
      }

      // Only arc mode publishes the height to Manager, once per frame.
      Manager.Instance.hauteurPanier = panier.transform.position.y;

      // The counter ping-pongs between 0 and 1000 / a (200 frames at a = 5), overshooting by one,
      // so the object swings back and forth along the arc.
      if (incrementCirculaire < 0)
      {
        direction = "right";
      }
      else if (incrementCirculaire > 1000 / a)
      {
        direction = "left";
      }
      else
      {

      }

      // Any direction other than "right" counts down, so a value left by another mode makes this
      // mode count down until the counter drops below 0.
      if (direction == "right")
      {
        if (Time.timeScale != 0f)
        {
          incrementCirculaire++;
        }
      }
      else
      {
        if (Time.timeScale != 0f)
        {
          incrementCirculaire--;
        }
      }
    }
  }

  void mouvementPanierInfiniS1(float a)
  {
    // (0, 2.46) is the midpoint of the d1 diagonal, where the two diagonals cross.
    if (!repositionnement(a * 0.0004486f, 0f, 2.46f))
    {
      mauvaisePosition = false;
      // Right loop of radius 0.1 round (0.15, 2.46) at angle a·i·π/800, running counterclockwise;
      // it hands over at the 3π/4 point (0.0793, 2.5307), the tangent where the d1 diagonal
      // begins.
      if (eI.Equals(etatInfini.c1))
      {
        panier.transform.position = new Vector3(0.15f + 0.1f * Mathf.Cos(a * incrementCirculaire * Mathf.PI / 800), 2.46f + 0.1f * Mathf.Sin(a * incrementCirculaire * Mathf.PI / 800), -2.22f);
        // Snapping to the exact tangent point before switching state keeps small errors from
        // building up over laps.
        if (Vector3.Distance(panier.transform.position, new Vector3(0.0793f, 2.5307f, -2.22f)) < 0.004)
        {
          panier.transform.position = new Vector3(0.0793f, 2.5307f, -2.22f);
          eI = etatInfini.d1;
        }
      }
      else if (eI.Equals(etatInfini.c2))
      {
        // The negated sine runs the left loop the opposite way, from angle π/4 to 7π/4, so it
        // exits at its upper tangent.
        panier.transform.position = new Vector3(-0.15f + 0.1f * Mathf.Cos(a * incrementCirculaire * Mathf.PI / 800), 2.46f + 0.1f * Mathf.Sin(-a * incrementCirculaire * Mathf.PI / 800), -2.22f);
        if (Vector3.Distance(panier.transform.position, new Vector3(-0.0793f, 2.5307f, -2.22f)) < 0.004)
        {
          panier.transform.position = new Vector3(-0.0793f, 2.5307f, -2.22f);
          eI = etatInfini.d2;
        }
      }
      else if (eI.Equals(etatInfini.d1))
      {
        // The step ratio 0.001586 : 0.001414 matches the diagonal's span of 0.1586 by 0.1414, so
        // the object ends on (-0.0793, 2.3893); at a = 5 that takes 100 frames.
        panier.transform.position = new Vector3(panier.transform.position.x - 0.001586f * (a / 5), panier.transform.position.y - 0.001414f * (a / 5), -2.22f);
        if (Vector3.Distance(panier.transform.position, new Vector3(-0.0793f, 2.3893f, -2.22f)) < 0.004)
        {
          panier.transform.position = new Vector3(-0.0793f, 2.3893f, -2.22f);
          eI = etatInfini.c2;
          // Reseeding sets the angle to a·(1000·5/a)·π/800 ≈ 6.25π, equivalent to π/4, which puts
          // the left loop at its lower tangent point for any speed; at a = 3 truncation gives
          // 1666, about 0.0025π short.
          incrementCirculaire = (int)(1000*(5/a));
        }
      }
      else if (eI.Equals(etatInfini.d2))
      {
        panier.transform.position = new Vector3(panier.transform.position.x + 0.001586f * (a / 5), panier.transform.position.y - 0.001414f * (a / 5), -2.22f);
        if (Vector3.Distance(panier.transform.position, new Vector3(0.0793f, 2.3893f, -2.22f)) < 0.004)
        {
          panier.transform.position = new Vector3(0.0793f, 2.3893f, -2.22f);
          eI = etatInfini.c1;
          // 200·5/a gives an angle of 1.25π, the right loop's lower tangent (0.0793, 2.3893),
          // where d2 ends.
          incrementCirculaire = (int)(200 * (5 / a));
        }
      }
      // The counter advances after any reseed, so the loop's first frame is already one step in.
      if (Time.timeScale != 0f)
      {
        incrementCirculaire++;
      }
    }
  }

  /// <summary>
  /// Mirror of S1 about y = 2.46: the loops negate their sine and the diagonals climb instead of
  /// fall, so the figure-eight runs in the opposite vertical sense.
  /// </summary>
  void mouvementPanierInfiniS2(float a)
  {
    if (!repositionnement(a * 0.0004486f, 0f, 2.46f))
    {
      mauvaisePosition = false;
      if (eI.Equals(etatInfini.c1))
      {
        // Exits the right loop at its lower tangent (0.0793, 2.3893), from where d1 climbs to
        // (-0.0793, 2.5307).
        panier.transform.position = new Vector3(0.15f + 0.1f * Mathf.Cos(a * incrementCirculaire * Mathf.PI / 800), 2.46f - 0.1f * Mathf.Sin(a * incrementCirculaire * Mathf.PI / 800), -2.22f);
        if (Vector3.Distance(panier.transform.position, new Vector3(0.0793f, 2.3893f, -2.22f)) < 0.004)
        {
          panier.transform.position = new Vector3(0.0793f, 2.3893f, -2.22f);
          eI = etatInfini.d1;
        }
      }
      else if (eI.Equals(etatInfini.c2))
      {
        panier.transform.position = new Vector3(-0.15f + 0.1f * Mathf.Cos(a * incrementCirculaire * Mathf.PI / 800), 2.46f - 0.1f * Mathf.Sin(-a * incrementCirculaire * Mathf.PI / 800), -2.22f);
        if (Vector3.Distance(panier.transform.position, new Vector3(-0.0793f, 2.3893f, -2.22f)) < 0.004)
        {
          panier.transform.position = new Vector3(-0.0793f, 2.3893f, -2.22f);
          eI = etatInfini.d2;
        }
      }
      else if (eI.Equals(etatInfini.d1))
      {
        panier.transform.position = new Vector3(panier.transform.position.x - 0.001586f * (a / 5), panier.transform.position.y + 0.001414f * (a / 5), -2.22f);
        if (Vector3.Distance(panier.transform.position, new Vector3(-0.0793f, 2.5307f, -2.22f)) < 0.004)
        {
          panier.transform.position = new Vector3(-0.0793f, 2.5307f, -2.22f);
          eI = etatInfini.c2;
          // Uses the same reseeds as S1; with the sine negated, π/4 here lands on the left loop's
          // upper tangent (-0.0793, 2.5307).
          incrementCirculaire = (int)(1000 * (5 / a));
        }
      }
      else if (eI.Equals(etatInfini.d2))
      {
        panier.transform.position = new Vector3(panier.transform.position.x + 0.001586f * (a / 5), panier.transform.position.y + 0.001414f * (a / 5), -2.22f);
        if (Vector3.Distance(panier.transform.position, new Vector3(0.0793f, 2.5307f, -2.22f)) < 0.004)
        {
          panier.transform.position = new Vector3(0.0793f, 2.5307f, -2.22f);
          eI = etatInfini.c1;
          incrementCirculaire = (int)(200 * (5 / a));
        }
      }
      if (Time.timeScale != 0f)
      {
        incrementCirculaire++;
      }
    }
  }

  void mouvementPanierTriangleS1(float a)
  {
    // Triangle with corners (0.25, 2.56), (-0.25, 2.56) and (0, 2.31), started from the first
    // corner.
    if (!repositionnement(a * 0.0004486f, 0.25f, 2.56f))
    {
      mauvaisePosition = false;
      if (eT.Equals(etatTriangle.p1))
      {
        // Each leg moves 0.002243·(a/5) per frame: flat along x, or 0.001586 on both axes along
        // the diagonals, whose combined step 0.001586·√2 is the same length, so the speed is equal
        // on every edge.
        panier.transform.position = new Vector3(panier.transform.position.x - 0.002243f * (a / 5), panier.transform.position.y, -2.22f);
        if (Vector3.Distance(panier.transform.position, new Vector3(-0.25f, 2.56f, -2.22f)) < 0.004)
        {
          panier.transform.position = new Vector3(-0.25f, 2.56f, -2.22f);
          eT = etatTriangle.p2;
        }
      }
      else if (eT.Equals(etatTriangle.p2))
      {
        panier.transform.position = new Vector3(panier.transform.position.x + 0.001586f * (a / 5), panier.transform.position.y - 0.001586f * (a / 5), -2.22f);
        if (Vector3.Distance(panier.transform.position, new Vector3(0f, 2.31f, -2.22f)) < 0.004)
        {
          panier.transform.position = new Vector3(0f, 2.31f, -2.22f);
          eT = etatTriangle.p3;
        }
      }
      else if (eT.Equals(etatTriangle.p3))
      {
        panier.transform.position = new Vector3(panier.transform.position.x + 0.001586f * (a / 5), panier.transform.position.y + 0.001586f * (a / 5), -2.22f);
        if (Vector3.Distance(panier.transform.position, new Vector3(0.25f, 2.56f, -2.22f)) < 0.004)
        {
          panier.transform.position = new Vector3(0.25f, 2.56f, -2.22f);
          eT = etatTriangle.p1;
        }
      }

      if (Time.timeScale != 0f)
      {
        incrementCirculaire++;
      }
    }
  }

  void mouvementPanierTriangleS2(float a)
  {
    // Visits the same corners as S1 in reverse: down to (0, 2.31), up to (-0.25, 2.56), then
    // across to (0.25, 2.56).
    if (!repositionnement(a * 0.0004486f, 0.25f, 2.56f))
    {
      mauvaisePosition = false;
      if (eT.Equals(etatTriangle.p1))
      {
        panier.transform.position = new Vector3(panier.transform.position.x - 0.001586f * (a / 5), panier.transform.position.y - 0.001586f * (a / 5), -2.22f);
        if (Vector3.Distance(panier.transform.position, new Vector3(0f, 2.31f, -2.22f)) < 0.004)
        {
          panier.transform.position = new Vector3(0f, 2.31f, -2.22f);
          eT = etatTriangle.p2;
        }
      }
      else if (eT.Equals(etatTriangle.p2))
      {
        panier.transform.position = new Vector3(panier.transform.position.x - 0.001586f * (a / 5), panier.transform.position.y + 0.001586f * (a / 5), -2.22f);
        if (Vector3.Distance(panier.transform.position, new Vector3(-0.25f, 2.56f, -2.22f)) < 0.004)
        {
          panier.transform.position = new Vector3(-0.25f, 2.56f, -2.22f);
          eT = etatTriangle.p3;
        }
      }
      else if (eT.Equals(etatTriangle.p3))
      {
        panier.transform.position = new Vector3(panier.transform.position.x + 0.002243f * (a / 5), panier.transform.position.y, -2.22f);
        if (Vector3.Distance(panier.transform.position, new Vector3(0.25f, 2.56f, -2.22f)) < 0.004)
        {
          panier.transform.position = new Vector3(0.25f, 2.56f, -2.22f);
          eT = etatTriangle.p1;
        }
      }

      if (Time.timeScale != 0f)
      {
        incrementCirculaire++;
      }
    }
  }
}
