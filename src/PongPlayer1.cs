/*
 * Moves the paddle up and down from the UP and DOWN buttons at speed units per second, clamped to
 * y between -12 and 14.
 */
using System;
using UnityEngine;

[Serializable]
public class PongPlayer1 : MonoBehaviour
{
	public int speed;

	public PongPlayer1()
	{
		// This is only a default: a serialized value set in the Inspector replaces it.
		speed = 10;
	}

	public virtual void Update()
	{
		// User-controlled paddle speed
		if (Input.GetButton("UP"))
		{
			transform.Translate(new Vector3(0, speed, 0) * Time.deltaTime);
		}
		if (Input.GetButton("DOWN"))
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
