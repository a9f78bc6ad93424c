/*
 * Front-end menu. Start sets landscape orientation and shows the Pong and Breakout best scores
 * from PlayerPrefs. While the left button is held, Update casts a ray from the main camera under
 * the mouse and loads the scene tied to the name of the button object it hits.
 */
using System;
using System.Text;
using UnityEngine;

[Serializable]
public class Menu : MonoBehaviour
{
	private Ray ray;
	private RaycastHit rayCastHit;
	public TextMesh highscore;
	public TextMesh highscoreBO;

	// Use this for initialization
	public virtual void Start()
	{
		iPhoneSettings.screenOrientation = iPhoneScreenOrientation.LandscapeRight;
		int hs = PlayerPrefs.GetInt("highScoreBreakout");
		highscoreBO.text = new StringBuilder("BreakOut Highscore: ").Append(hs.ToString()).ToString();
		int h = PlayerPrefs.GetInt("highScore");
		highscore.text = new StringBuilder("Highscore: ").Append(h.ToString()).ToString();
	}

	// Update is called once per frame
	public virtual void Update()
	{
		if (Input.GetMouseButton(0))
		{
			ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			// Buttons are matched on the hit object's name, so renaming a button object in the
			// scene cuts it off from its scene, and a hit on any other object does nothing.
			if (Physics.Raycast(ray, out rayCastHit))
			{
				if (rayCastHit.transform.name == "PlayGameButton")
					Application.LoadLevel("Pong2D");
				if (rayCastHit.transform.name == "1PlayGameButton")
					Application.LoadLevel("Pong1P");
				if (rayCastHit.transform.name == "PlayBreakoutButton")
					Application.LoadLevel("BreakoutL1");
				if (rayCastHit.transform.name == "PlayAirHockeyButton")
					Application.LoadLevel("AirHockey");
				if (rayCastHit.transform.name == "PlaySpaceInvadersButton")
					Application.LoadLevel("SpaceInvaders");
				if (rayCastHit.transform.name == "PlayTest")
					Application.LoadLevel("PnCTest");
				if (rayCastHit.transform.name == "PlayTIM")
					Application.LoadLevel("TIM");
				if (rayCastHit.transform.name == "QuitGameButton")
					Application.Quit();
			}
		}
	}
}
