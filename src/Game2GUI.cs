/*
 * Runs one-player Pong scoring: score rises on a half-second timer, each ball lost past the left
 * edge spends one of three balls, and GameOver saves a new best under "highScore" and returns to
 * the menu scene. The counters are static, so Awake resets them on every scene load.
 */
using System;
using System.Text;
using UnityEngine;

[Serializable]
public class Game2GUI : MonoBehaviour
{
	public GUIText P1Score;
	public GUIText P2Score;
	[NonSerialized]
	public static int Player1Score;
	[NonSerialized]
	public static int BallsLeft = 3;
	public GameObject ball;

	// Use this for initialization
	public virtual void Awake()
	{
		// UpdateScore runs every 0.5 s, which adds 2 points for each second of play.
		InvokeRepeating("UpdateScore", 0.5f, 0.5f);
		Player1Score = 0;
		BallsLeft = 3;
	}

	public virtual void OnGUI()
	{
		P1Score.text = new StringBuilder("Player 1 score: ").Append(Player1Score).ToString();
		P2Score.text = new StringBuilder("Balls left: ").Append(BallsLeft).ToString();
	}

	// Update is called once per frame
	public virtual void Update()
	{
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			Application.LoadLevel("PongMenu");
		}
		// The test is strictly below zero, so with 3 balls the fourth ball lost (3, 2, 1, 0, -1)
		// ends the game.
		if (BallsLeft < 0)
		{
			GameOver();
		}
		// Reset ball position when too close to edge
		if (ball.transform.position.x < -23)
		{
			Vector3 positionX;
			Vector3 positionY;
			positionX = ball.transform.position;
			positionX.x = 0;
			ball.transform.position = positionX;
			positionY = ball.transform.position;
			positionY.y = 0;
			ball.transform.position = positionY;
			BallsLeft--;
		}
	}

	public virtual void UpdateScore()
	{
		Player1Score++;
	}

	public virtual void AddScoreForBonusArea()
	{
		Player1Score += 50;
	}

	public virtual void GameOver()
	{
		if (Player1Score > PlayerPrefs.GetInt("highScore"))
		{
			PlayerPrefs.SetInt("highScore", Player1Score);
		}
		print(new StringBuilder("Score:").Append(Player1Score).Append(" Highscore: ").Append(PlayerPrefs.GetInt("highScore")).ToString());
		Application.LoadLevel("PongMenu");
	}
}
