/*
 * Moves a paddle from pointer input on the left half of the field. A ray from the main camera,
 * cast under the mouse or under each touch, that hits a collider at x below 0 sets the paddle's y.
 * The object named "AHPlayer 1" also takes the hit's x.
 */
using System;
using UnityEngine;

[Serializable]
public class TouchControls1 : MonoBehaviour
{
	private Ray ray;
	private RaycastHit rayCastHit;

	// Update is called once per frame
	public virtual void Update()
	{
// Find touch location from mouse input
		if (Input.touchCount == 0 && Input.GetMouseButton(0))
		{
			ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			if (Physics.Raycast(ray, out rayCastHit))
			{
				if (rayCastHit.point.x < 0)
				{
					Vector3 position;
					float hitY = rayCastHit.point.y;
					position = transform.position;
					position.y = hitY;
					transform.position = position;
				}
				// Other paddles stay on their own vertical line, and only the object with this
				// name moves freely on both axes.
				if (rayCastHit.point.x < 0 && transform.name == "AHPlayer 1")
				{
					Vector3 positionX;
					float hitX = rayCastHit.point.x;
					positionX = transform.position;
					positionX.x = hitX;
					transform.position = positionX;
				}
			}

		}
// Touch control for mobile devices
		if (Input.touchCount > 0)
		{
			// Up to 9 touches are read in order. Each hit on the left half overwrites the
			// position, so the last qualifying touch wins.
			for (int i = 0;i < Input.touchCount && i < 9;i++)
			{
				ray = Camera.main.ScreenPointToRay(Input.GetTouch(i).position);
				if (Physics.Raycast(ray, out rayCastHit))
				{
					if (rayCastHit.point.x < 0)
					{
						Vector3 touchPosition;
						float touchY = rayCastHit.point.y;
						touchPosition = transform.position;
						touchPosition.y = touchY;
						transform.position = touchPosition;
					}
					if (rayCastHit.point.x < 0 && transform.name == "AHPlayer 1")
					{
						Vector3 touchPositionX;
						float touchX = rayCastHit.point.x;
						touchPositionX = transform.position;
						touchPositionX.x = touchX;
						transform.position = touchPositionX;
					}
				}
			}
		}
	}
}
