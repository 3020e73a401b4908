/*
 * Drives a ring of 19 light slots stored as two parallel MeshRenderer sets under
 * CanvasInGame.Instance, lumiereAllumee and lumiereEteinte. Showing a slot's renderer in one set
 * hides the renderer at the same index in the other set. end starts a looping chase, stopEnd halts
 * it and darkens every slot, and mark lights the whole ring for 0.5 s. The chase position and the
 * stop flag are static, so every LightAnim shares them.
 */
using UnityEngine;
using System.Collections;

public class LightAnim : MonoBehaviour
{
    /// <summary>
    /// Start index of the chase. The modulo step keeps it in 0..18, and stopEnd resets it to 0.
    /// </summary>
    private static int avance = 0;
    /// <summary>
    /// Read at the end of each chase step, so the loop exits on the first check after stopEnd sets
    /// it.
    /// </summary>
    private static bool animEndFinished = false;

    void Start()
    {
    }

    void Update()
    {
    }

    IEnumerator animWon()
    {
        yield return new WaitForSeconds(0.01f);
        do
        {

            for (int anim = 0; anim < 19; anim++)
            {
                // Lights two three-slot bands nine apart, one starting at avance and one at
                // avance+9. When a band wraps past slot 18, its lower bound ends up above its
                // upper bound and the test fails. For example, avance 17 gives the range 17..0, so
                // the block below lights wrapped bands by hand.
                if (anim >= avance % 19 && anim <= (avance + 2) % 19 || anim >= (avance + 9) % 19 && anim <= (avance + 11) % 19)
                {
                    CanvasInGame.Instance.lumiereAllumee.GetComponentsInChildren<MeshRenderer>()[anim].enabled = true;
                    CanvasInGame.Instance.lumiereEteinte.GetComponentsInChildren<MeshRenderer>()[anim].enabled = false;
                }

                else
                {
                    CanvasInGame.Instance.lumiereAllumee.GetComponentsInChildren<MeshRenderer>()[anim].enabled = false;
                    CanvasInGame.Instance.lumiereEteinte.GetComponentsInChildren<MeshRenderer>()[anim].enabled = true;
                }
            }

            // Wrapped bands: avance 8 and 17 need slots 17, 18 and 0, while avance 9 and 18 need
            // slots 18, 0 and 1. This block runs after the loop, so it overrides the loop's unlit
            // settings.
            if (avance == 8 || avance == 17)
            {
                CanvasInGame.Instance.lumiereAllumee.GetComponentsInChildren<MeshRenderer>()[0].enabled = true;
                CanvasInGame.Instance.lumiereEteinte.GetComponentsInChildren<MeshRenderer>()[0].enabled = false;
                CanvasInGame.Instance.lumiereAllumee.GetComponentsInChildren<MeshRenderer>()[18].enabled = true;
                CanvasInGame.Instance.lumiereEteinte.GetComponentsInChildren<MeshRenderer>()[18].enabled = false;
                CanvasInGame.Instance.lumiereAllumee.GetComponentsInChildren<MeshRenderer>()[17].enabled = true;
                CanvasInGame.Instance.lumiereEteinte.GetComponentsInChildren<MeshRenderer>()[17].enabled = false;
            }
            else if (avance == 9 || avance == 18)
            {
                CanvasInGame.Instance.lumiereAllumee.GetComponentsInChildren<MeshRenderer>()[0].enabled = true;
                CanvasInGame.Instance.lumiereEteinte.GetComponentsInChildren<MeshRenderer>()[0].enabled = false;
                CanvasInGame.Instance.lumiereAllumee.GetComponentsInChildren<MeshRenderer>()[1].enabled = true;
                CanvasInGame.Instance.lumiereEteinte.GetComponentsInChildren<MeshRenderer>()[1].enabled = false;
                CanvasInGame.Instance.lumiereAllumee.GetComponentsInChildren<MeshRenderer>()[18].enabled = true;
                CanvasInGame.Instance.lumiereEteinte.GetComponentsInChildren<MeshRenderer>()[18].enabled = false;
            }

            // One step every 0.1 s, so the chase goes round all 19 slots in about 1.9 s.
            yield return new WaitForSeconds(0.1f);
            avance = (avance + 1) % 19;

        }while (animEndFinished == false);
    }

    IEnumerator animGetAPoint()
    {
        for (int anim = 0; anim < 19; anim++)
        {
            CanvasInGame.Instance.lumiereAllumee.GetComponentsInChildren<MeshRenderer>()[anim].enabled = true;
            CanvasInGame.Instance.lumiereEteinte.GetComponentsInChildren<MeshRenderer>()[anim].enabled = false;
        }
        yield return new WaitForSeconds(0.5f);
        for (int anim = 0; anim < 19; anim++)
        {
            CanvasInGame.Instance.lumiereAllumee.GetComponentsInChildren<MeshRenderer>()[anim].enabled = false;
            CanvasInGame.Instance.lumiereEteinte.GetComponentsInChildren<MeshRenderer>()[anim].enabled = true;
        }
    }

    public void end()
    {

        animEndFinished = false;
        StartCoroutine(animWon());
    }

    public void mark()
    {
        StartCoroutine(animGetAPoint());
    }

    public void stopEnd()
    {
        avance = 0;
        animEndFinished = true;
        for (int anim = 0; anim < 19; anim++)
            {
                
                    CanvasInGame.Instance.lumiereAllumee.GetComponentsInChildren<MeshRenderer>()[anim].enabled = false;
                    CanvasInGame.Instance.lumiereEteinte.GetComponentsInChildren<MeshRenderer>()[anim].enabled = true;
            }
    }
    
}
