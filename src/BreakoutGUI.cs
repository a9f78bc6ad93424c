/*
 * Keeps the Breakout score and remaining balls in static fields so they carry across scene loads,
 * and shows them on two GUI texts. It loads the next level once the Bricks parent has no children.
 * GameOver saves a new best score and returns to the menu.
 */
using UnityEngine;

[System.Serializable]
public class BreakoutGUI : MonoBehaviour
{
    public GUIText P1Score;
    public GUIText P2Score;
    [System.NonSerialized]
    public static int Player1Score;
    [System.NonSerialized]
    public static int BallsLeft = 3;
    public int nextLevel = 2;
    public Transform Bricks;

    
    public virtual void Awake()
    {
        // Only the scene whose nextLevel is 2 resets the statics; other level scenes keep the
        // carried-over score and balls.
        if ((nextLevel == 2))
        {
            Player1Score = 0;
            BallsLeft = 3;
        }
    }

    public virtual void OnGUI()
    {
        P1Score.text = ("Player 1 score: " + Player1Score);
        P2Score.text = ("Balls left: " + BallsLeft);
    }

    public virtual void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            Application.LoadLevel("PongMenu");
        }
        
        if ((Bricks.childCount == 0))
        {
            // With nextLevel 2 or 3 this loads BreakoutL2 or BreakoutL3; 4 or more ends the game
            // instead.
            if ((nextLevel < 4))
            {
                Application.LoadLevel(("BreakoutL" + nextLevel));
            }
            else
            {
                GameOver();
            }
        }
    }

    public virtual void BallLost()
    {
        // Starting at 3, three calls lower the count to 0 and the fourth call ends the game.
        if ((BallsLeft > 0))
        {
            --BallsLeft;
        }
        else
        {
            GameOver();
        }
    }

    public virtual void UpdateScore()
    {
        ++Player1Score;
    }

    public virtual void AddScore20()
    {
        Player1Score += 20;
    }

    public virtual void AddScoreForBonusArea()
    {
        print(Bricks.childCount);
        Player1Score += 50;
    }

    public virtual void GameOver()
    {
        // GetInt returns 0 for a missing key, so the first score above zero is stored.
        if ((Player1Score > PlayerPrefs.GetInt("highScoreBreakout")))
        {
            PlayerPrefs.SetInt("highScoreBreakout", Player1Score);
        }
        print("Score:" + Player1Score + " Highscore: " + PlayerPrefs.GetInt("highScoreBreakout"));
        Application.LoadLevel("PongMenu");
    }

    public virtual void Main()
    {
    }
}
