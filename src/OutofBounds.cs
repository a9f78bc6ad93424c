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
		// Only an object named exactly Ball is reset; other colliders are just printed.
		if(collider.transform.name == "Ball")
		{
			// Needs an AudioSource on this object.
			this.audio.Play();
			GameObject particle;
			particle = (GameObject)Instantiate(particle_BonusArea, transform.position, transform.rotation);
			Destroy(particle, 1);
			mainGameScript.BallLost();
			Vector3 positionX;
			Vector3 positionY;
			float reversedX;
			Vector3 velocityX;
			float reversedY;
			Vector3 velocityY;
			// Ball returns to x -11, y 0 with both velocity components negated, keeping its speed
			// but reversing its path.
			int resetX = -11;
			positionX = collider.transform.position;
			positionX.x = (float)resetX;
			collider.transform.position = positionX;
			int resetY = 0;
			positionY = collider.transform.position;
			positionY.y = (float)resetY;
			collider.transform.position = positionY;
			reversedX = -(collider.attachedRigidbody.velocity.x);
			velocityX = collider.attachedRigidbody.velocity;
			velocityX.x = reversedX;
			collider.attachedRigidbody.velocity = velocityX;
			reversedY = -(collider.attachedRigidbody.velocity.y);
			velocityY = collider.attachedRigidbody.velocity;
			velocityY.y = reversedY;
			collider.attachedRigidbody.velocity = velocityY;
		}
	}
}
