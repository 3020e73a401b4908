/*
 * Spins the ray one degree per frame and pulses the gift's scale up and down in 40-frame phases.
 */
using UnityEngine;

public class CadeauAnim : MonoBehaviour 
{
	public GameObject rayon;
	public GameObject cadeau;

	private bool zoom;
	private int i;
	private float size;

	void Start () 
	{
		i = 0;
		zoom = true;
	}
		
	void Update () 
	{
		rotationRayon();
		sizeCadeau ();
	}

	void rotationRayon()
	{
		rayon.transform.Rotate(0f,0f,1f);
	}

	void sizeCadeau()
	{
		i++;
		// Each phase steps 0.005 per frame, from 0.9 up to 1.095, then from 1.1 down.
		if(i % 40 == 0)
		{
			zoom = (zoom == true) ? false : true;
		}

		if(zoom)
		{
			size = 0.9f + 0.005f * (i%40);
			cadeau.transform.localScale = new Vector3(size, size ,1.0f);
		}
		else
		{
			size = 1.1f - 0.005f * (i%40);
			cadeau.transform.localScale = new Vector3(size, size ,1.0f);
		}
	}
}
