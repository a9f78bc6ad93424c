using System;
using UnityEngine;

[Serializable]
public class PongPlayer2AI : MonoBehaviour
{
	public int speed;
	public GameObject Ball;

	public PongPlayer2AI()
	{
		// Faster than the player paddle's default of 10.
		speed = 25;
	}

	// Use this for initialization
	public virtual void Start()
	{
	}

	// Update is called once per frame
	public virtual void Update()
	{
		// Follow ball position but maintain max speed
		if (!(Ball.transform.position.y <= transform.position.y))
		{
			// Moves toward the ball's y at full speed each frame and stops only when exactly
			// level, so it can jitter around the ball.
			transform.Translate(new Vector3(0, speed, 0) * Time.deltaTime);
		}
		if (!(Ball.transform.position.y >= transform.position.y))
		{
			transform.Translate(new Vector3(0, -speed, 0) * Time.deltaTime);
		}
		// Restrict movement on Y-axis (edges)
		if (transform.position.y > 14)
		{
			Vector3 position;
			position = transform.position;
			position.y = 14;
			transform.position = position;
		}
		if (transform.position.y < -12)
		{
			Vector3 bottomPosition;
			bottomPosition = transform.position;
			bottomPosition.y = -12;
			transform.position = bottomPosition;
		}
	}
}
