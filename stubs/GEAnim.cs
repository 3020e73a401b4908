// Stand-in for the GUI animation asset's GEAnim: the object starts out of the screen (shifted one screen
// width right); MoveIn slides it onto its place and MoveOut off again, over a second of unscaled time.
using UnityEngine;

public class GEAnim : MonoBehaviour
{
	private const float duration = 1f;
	private Vector2 restMin;
	private Vector2 restMax;
	private float shown;
	private bool goingIn;

	/// <summary>True from MoveIn until MoveOut: the object is on the screen or on its way in.</summary>
	public bool isIn
	{
		get { return goingIn; }
	}

	void Awake()
	{
		RectTransform rect = GetComponent<RectTransform>();
		restMin = rect.offsetMin;
		restMax = rect.offsetMax;
		Place();
	}

	public void MoveIn()
	{
		goingIn = true;
	}

	public void MoveOut()
	{
		goingIn = false;
	}

	void Update()
	{
		shown = Mathf.MoveTowards(shown, goingIn ? 1f : 0f, Time.unscaledDeltaTime / duration);
		Place();
	}

	private void Place()
	{
		Vector2 shift = new Vector2((1f - shown) * Screen.width, 0f);
		RectTransform rect = GetComponent<RectTransform>();
		rect.offsetMin = restMin + shift;
		rect.offsetMax = restMax + shift;
	}
}
