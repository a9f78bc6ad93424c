using System;
using UnityEngine;

[Serializable]
public class PongPlayer1 : MonoBehaviour
{
	public int speed;

	public PongPlayer1()
	{
		// Units per second, as movement is scaled by deltaTime; the inspector value overrides
		// this.
		speed = 10;
	}

	public virtual void Update()
	{
		// User-controlled paddle speed
		if (Input.GetButton("UP"))
		{
			transform.Translate(new Vector3((float)0, (float)speed, (float)0) * Time.deltaTime);
		}
		if (Input.GetButton("DOWN"))
		{
			transform.Translate(new Vector3((float)0, (float)(-speed), (float)0) * Time.deltaTime);
		}
		// Restrict movement on Y-axis (edges)
		if (transform.position.y > 14)
		{
			// Clamp range is -12 to 14, matching the AI paddle.
			Vector3 position;
			int top = 14;
			position = transform.position;
			position.y = (float)top;
			transform.position = position;
		}
		if (transform.position.y < -12)
		{
			Vector3 bottomPosition;
			int bottom = -12;
			bottomPosition = transform.position;
			bottomPosition.y = (float)bottom;
			transform.position = bottomPosition;
		}
	}
}
