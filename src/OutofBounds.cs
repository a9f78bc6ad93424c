/*
 * Trigger zone for Breakout. When the object named Ball enters, it plays a sound and shows a
 * one-second particle burst. It then reports BallLost to BreakoutGUI and puts the ball back in
 * play.
 */
using System;
using UnityEngine;

[Serializable]
public class OutofBounds : MonoBehaviour
{
	public BreakoutGUI mainGameScript;
	public GameObject particle_BonusArea;

	public virtual void OnTriggerEnter(Collider collider)
	{
		print(collider.transform.name);
		if(collider.transform.name == "Ball")
		{
			this.audio.Play();
			GameObject particle = (GameObject)Instantiate(particle_BonusArea, transform.position, transform.rotation);
			Destroy(particle, 1);
			mainGameScript.BallLost();
			Vector3 positionX;
			Vector3 positionY;
			Vector3 velocityX;
			Vector3 velocityY;
			positionX = collider.transform.position;
			positionX.x = -11;
			collider.transform.position = positionX;
			positionY = collider.transform.position;
			positionY.y = 0;
			collider.transform.position = positionY;
			velocityX = collider.attachedRigidbody.velocity;
			// Negating both velocity components after the ball is moved to x -11, y 0 sends it
			// back along the reverse of its incoming direction.
			velocityX.x = -velocityX.x;
			collider.attachedRigidbody.velocity = velocityX;
			velocityY = collider.attachedRigidbody.velocity;
			velocityY.y = -velocityY.y;
			collider.attachedRigidbody.velocity = velocityY;
		}
	}
}
