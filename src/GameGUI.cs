/*
 * Keeps the two-player Pong score. Update gives player 1 a point when the ball passes x 23 and
 * player 2 a point when it passes x -23, and it recentres the ball each time. It returns to the
 * menu once either score exceeds 5. The scores are static and are reset in Start and again before
 * leaving.
 */
using System;
using System.Text;
using UnityEngine;

[Serializable]
public class GameGUI : MonoBehaviour
{
	public GUIText P1Score;
	public GUIText P2Score;
	[NonSerialized]
	public static int Player1Score;
	[NonSerialized]
	public static int Player2Score;
	public GameObject ball;

	// Use this for initialization
	public virtual void Start()
	{
		Player1Score = 0;
		Player2Score = 0;
	}

	public virtual void OnGUI()
	{
		P1Score.text = new StringBuilder("Player 1 score: ").Append(Player1Score).ToString();
		P2Score.text = new StringBuilder("Player 2 score: ").Append(Player2Score).ToString();
	}

	// Update is called once per frame
	public virtual void Update()
	{
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			Application.LoadLevel("PongMenu");
		}
		// Over 5 means the first player to reach 6 ends the match.
		if (Player1Score > 5 || Player2Score > 5)
		{
			Player1Score = 0;
			Player2Score = 0;
			Application.LoadLevel("PongMenu");
		}
		// Reset ball position when goal is scored
		if (ball.transform.position.x > 23)
		{
			Vector3 positionX;
			Vector3 positionY;
			// Only x and y are zeroed, so the ball keeps its z.
			positionX = ball.transform.position;
			positionX.x = 0;
			ball.transform.position = positionX;
			positionY = ball.transform.position;
			positionY.y = 0;
			ball.transform.position = positionY;
			Player1Score++;
		}
		if (ball.transform.position.x < -23)
		{
			Vector3 otherPositionX;
			Vector3 otherPositionY;
			otherPositionX = ball.transform.position;
			otherPositionX.x = 0;
			ball.transform.position = otherPositionX;
			otherPositionY = ball.transform.position;
			otherPositionY.y = 0;
			ball.transform.position = otherPositionY;
			Player2Score++;
		}
	}
}
