/*
 * Covers the Pong family. Two-player Pong has GUI scoring, a paddle driven by UP and DOWN buttons
 * and an AI paddle that tracks the ball. One-player Pong adds time points, a bonus area and a
 * limited ball count that saves the high score. Air hockey touch paddles each respond only on
 * their own half, and the ball has its own speed-up, collision effects and escape-key checks.
 * Scores are read as static fields of the GUI classes, and the last two-player check expects them
 * cleared when a match ends.
 */
using UnityEngine;
using Xunit;

public class PongTests : Host
{
    static GUIText Text() => Make("Text").AddComponent<GUIText>();

    [Fact]
    public void PongForTwoScoresMovesThePaddlesAndEndsAboveFive()
    {
        Ball ball = MakeBall();
        GameGUI gui = Make("GUI").AddComponent<GameGUI>();
        gui.ball = ball.gameObject;
        gui.P1Score = Text();
        gui.P2Score = Text();
        Transform player = Make("Player 1", -20).AddComponent<PongPlayer1>().transform;
        PongPlayer2AI ai = Make("Player 2", 20).AddComponent<PongPlayer2AI>();
        ai.Ball = ball.gameObject;

        // After 0.6 s the ball moves right at 20 units per second near y = 12, and the AI paddle
        // has matched that height.
        Run(0.6f);
        Assert.Equal(20, ball.rigidbody.velocity.x, 3);
        Assert.Equal(12, ball.transform.position.y, 0);
        Assert.Equal(12, ai.transform.position.y, 0);
        // Another 0.6 s takes the ball past the right side. Player 1 scores, and the ball restarts
        // near the centre, now moving on y at 20.
        Run(0.6f);
        Assert.Equal(1, GameGUI.Player1Score);
        Assert.InRange(ball.transform.position.x, 0, 2);
        Assert.InRange(ball.transform.position.y, 0, 2);
        Assert.Equal(20, ball.rigidbody.velocity.y, 3);
        Assert.InRange(ai.transform.position.y, 12, 14);
        Assert.Equal("Player 1 score: 1", gui.P1Score.text);

        // A ball placed at x = -24 has left player 1's side, so player 2 scores and the ball
        // returns to the middle.
        ball.transform.position = new Vector3(-24, 5, 0);
        Engine.Step(Frame);
        Assert.Equal(1, GameGUI.Player2Score);
        Assert.InRange(ball.transform.position.x, 0, 1);

        // 25 frames of UP raise the paddle to about y = 5, and 200 frames of DOWN leave it held at
        // y = -12.
        for (int i = 0; i < 25; i++)
        {
            Input.buttons.Add("UP");
            Engine.Step(Frame);
        }
        Assert.Equal(5, player.position.y, 1);
        for (int i = 0; i < 200; i++)
        {
            Input.buttons.Add("DOWN");
            Engine.Step(Frame);
        }
        Assert.Equal(-12, player.position.y);

        // A score above five ends the match, loads the menu and resets the score to zero.
        GameGUI.Player1Score = 6;
        Engine.Step(Frame);
        Assert.Equal("PongMenu", Application.loadedLevelName);
        Assert.Equal(0, GameGUI.Player1Score);
    }

    [Fact]
    public void PongForOneCountsTimeBonusesAndLostBalls()
    {
        PlayerPrefs.SetInt("highScore", 10);
        Ball ball = MakeBall();
        Game2GUI gui = Make("GUI").AddComponent<Game2GUI>();
        gui.ball = ball.gameObject;
        gui.P1Score = Text();
        gui.P2Score = Text();
        GameObject bonus = Make("Bonus", size: new Vector3(4, 4, 1));
        bonus.AddComponent<AudioSource>();
        BonusAreaDetectionBox box = bonus.AddComponent<BonusAreaDetectionBox>();
        box.mainGameScript = gui;
        box.particle_BonusArea = Prefab("Glow");

        // After 1.1 s the one-player score is 2 from elapsed time alone. The ball entering the
        // bonus box adds 50, while another collider adds nothing, giving 52.
        Run(1.1f);
        Assert.Equal(2, Game2GUI.Player1Score);
        box.OnTriggerEnter((Collider)ball.GetComponent(typeof(Collider)));
        box.OnTriggerEnter((Collider)Make("Other", size: new Vector3(1, 1, 1)).GetComponent(typeof(Collider)));
        Assert.Equal(52, Game2GUI.Player1Score);

        // Each ball lost at x = -24 lowers BallsLeft by one from 3, reaching -1 after four, and
        // re-centres the ball. The menu loads only on the next frame, which also stores 52 over
        // the old high score of 10.
        for (int lost = 1; lost <= 4; lost++)
        {
            ball.transform.position = new Vector3(-24, 3, 0);
            Engine.Step(Frame);
            Assert.Equal(3 - lost, Game2GUI.BallsLeft);
            Assert.InRange(ball.transform.position.x, 0, 1);
        }
        Assert.Null(Application.loadedLevelName);
        Engine.Step(Frame);
        Assert.Equal("PongMenu", Application.loadedLevelName);
        Assert.Equal(52, PlayerPrefs.GetInt("highScore"));
    }

    [Fact]
    public void AirHockeyMovesEachPaddleFromItsHalf()
    {
        MainCamera();
        Make("Table", size: new Vector3(60, 40, 1));
        Transform left = Make("AHPlayer 1", -10, 0, -1).AddComponent<TouchControls1>().transform;
        Transform right = Make("AHPlayer 2", 10, 0, -1).AddComponent<TouchControls2>().transform;

        // The point (-5, 3) is in the left half, so only the left paddle moves there, keeping its
        // z of -1. A touch at (6, -4) moves only the right paddle.
        Hold(-5, 3);
        Assert.Equal(new Vector3(-5, 3, -1), left.position);
        Assert.Equal(new Vector3(10, 0, -1), right.position);

        Input.touches.Add(new Touch { position = new Vector2(6, -4) });
        Engine.Step(Frame);
        Assert.Equal(new Vector3(6, -4, -1), right.position);
        Assert.Equal(new Vector3(-5, 3, -1), left.position);
    }

    [Fact]
    public void BallRulesAndEscape()
    {
        Ball ball = MakeBall();
        Engine.Step(Frame);
        // Each call scales a component by 1.05 here: x goes from 39 to 40.95 and then grows no
        // further, while y goes from -20 to -21 to -22.05.
        ball.rigidbody.velocity = new Vector3(39, -20, 0);
        ball.IncreaseBallVelocity();
        Assert.Equal(40.95f, ball.rigidbody.velocity.x, 3);
        Assert.Equal(-21, ball.rigidbody.velocity.y, 3);
        ball.IncreaseBallVelocity();
        Assert.Equal(40.95f, ball.rigidbody.velocity.x, 3);
        Assert.Equal(-22.05f, ball.rigidbody.velocity.y, 3);

        // A wall hit plays the ball's audio and spawns one spark clone, which is gone about a
        // second later.
        ball.OnCollisionEnter(new Collision(Make("Wall")));
        Assert.True(ball.audio.isPlaying);
        Assert.Single(GameObject.FindGameObjectsWithTag("Untagged"), o => o.name == "Spark(Clone)");
        Run(1.04f);
        Assert.DoesNotContain(GameObject.FindGameObjectsWithTag("Untagged"), o => o.name == "Spark(Clone)");

        Game2GUI gui = Make("GUI").AddComponent<Game2GUI>();
        gui.ball = ball.gameObject;
        gui.P1Score = gui.P2Score = Text();
        Escape();
        Assert.Equal("PongMenu", Application.loadedLevelName);
        // A stored high score of 1000 comes through GameOver unchanged.
        PlayerPrefs.SetInt("highScore", 1000);
        gui.GameOver();
        Assert.Equal(1000, PlayerPrefs.GetInt("highScore"));
    }
}
