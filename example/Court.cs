// The court's part that no script holds: a thrown ball comes back within the player's reach, as the
// court's slope would roll it back.
using UnityEngine;

public class Court : MonoBehaviour
{
	public Rigidbody ball;
	private Vector3 start;
	private float thrown;

	void Start()
	{
		start = ball.transform.position;
	}

	void Update()
	{
		thrown = ball.useGravity ? thrown + Time.deltaTime : 0f;
		if (thrown < 2f)
			return;
		ball.transform.position = start;
		ball.velocity = Vector3.zero;
		ball.useGravity = false;
		thrown = 0f;
	}
}
