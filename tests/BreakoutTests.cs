/*
 * Drives the Breakout scripts through a scene built in code. Level makes a BreakoutGUI with two
 * score texts and a row of bricks, all parented under one Bricks transform. Bottom makes the
 * out-of-bounds object, and Hit reports collisions straight to a brick, since the stub engine
 * doesn't simulate them. Each test then steps frames and checks the brick count, score, balls
 * left, the saved highscore and which level was asked to load.
 */
using UnityEngine;
using Xunit;

public class BreakoutTests : Host
{
    BreakoutGUI gui;
    Brick[] bricks;

    /// <summary>
    /// nextLevel is handed to the GUI as is. Brick i sits at x = 2i, y 10, and is two units wide,
    /// so neighbouring bricks touch without overlapping.
    /// </summary>
    void Level(int nextLevel, int count)
    {
        gui = Make("GUI").AddComponent<BreakoutGUI>();
        gui.nextLevel = nextLevel;
        gui.P1Score = Make("P1").AddComponent<GUIText>();
        gui.P2Score = Make("P2").AddComponent<GUIText>();
        gui.Bricks = Make("Bricks").transform;
        bricks = new Brick[count];
        for (int i = 0; i < count; i++)
        {
            bricks[i] = Make("Brick", 2 * i, 10, size: new Vector3(2, 1, 1)).AddComponent<Brick>();
            // Parenting every brick under Bricks lets the tests count the bricks still standing
            // with childCount.
            bricks[i].transform.parent = gui.Bricks;
            bricks[i].mainGameScript = gui;
            bricks[i].particle_BonusArea = Prefab("Burst");
        }
    }

    OutofBounds Bottom()
    {
        GameObject o = Make("OutofBounds", 0, -20, size: new Vector3(60, 1, 1));
        o.AddComponent<AudioSource>();
        OutofBounds bottom = o.AddComponent<OutofBounds>();
        bottom.mainGameScript = gui;
        bottom.particle_BonusArea = Prefab("Burst");
        return bottom;
    }

    static void Hit(Brick brick, GameObject by, int times)
    {
        for (int i = 0; i < times; i++)
            brick.OnCollisionEnter(new Collision(by));
    }

    [Fact]
    public void BricksBreakLevelsFollowAndLostBallsEndTheGame()
    {
        // The stale 999 shows that starting this level sets the static score back to 0 by the end
        // of the first frame.
        BreakoutGUI.Player1Score = 999;
        Level(2, 2);
        Ball ball = MakeBall();
        Collider ballCollider = (Collider)ball.GetComponent(typeof(Collider));
        OutofBounds bottom = Bottom();
        Engine.Step(Frame);
        Assert.Equal(0, BreakoutGUI.Player1Score);

        // Two ball hits leave the brick standing, and a third removes it by the end of the next
        // frame, with the score at 50.
        Hit(bricks[0], ball.gameObject, 2);
        Engine.Step(Frame);
        Assert.Equal(2, gui.Bricks.childCount);
        Hit(bricks[0], ball.gameObject, 1);
        Engine.Step(Frame);
        Assert.Equal(1, gui.Bricks.childCount);
        Assert.Equal(50, BreakoutGUI.Player1Score);

        // A ball at x 5 moving at (20, -20) that falls out is expected back at (-11, 0, 0), with
        // its velocity flipped to (-20, 20, 0) and BallsLeft at 2.
        ball.transform.position = new Vector3(5, -20, 0);
        ball.rigidbody.velocity = new Vector3(20, -20, 0);
        bottom.OnTriggerEnter(ballCollider);
        Assert.Equal(new Vector3(-11, 0, 0), ball.transform.position);
        Assert.Equal(new Vector3(-20, 20, 0), ball.rigidbody.velocity);
        Assert.Equal(2, BreakoutGUI.BallsLeft);

        Hit(bricks[1], ball.gameObject, 3);
        Engine.Step(Frame);
        // Clearing the last brick asks for BreakoutL2 only one frame later, so after the first
        // step no level is named yet.
        Assert.Null(Application.loadedLevelName);
        Engine.Step(Frame);
        Assert.Equal("BreakoutL2", Application.loadedLevelName);

        // Reset clears the scene and PlayerPrefs but not BreakoutGUI's static fields, so the texts
        // show the 100 points and 2 balls left from the first level.
        Engine.Reset();
        PlayerPrefs.SetInt("highScoreBreakout", 60);
        Level(3, 1);
        ball = MakeBall();
        bottom = Bottom();
        Engine.Step(Frame);
        Assert.Equal("Player 1 score: 100", gui.P1Score.text);
        Assert.Equal("Balls left: 2", gui.P2Score.text);
        // Two losses keep the game going. The third loads the menu and stores 100 as the
        // highscore, because it beats the saved 60.
        for (int i = 0; i < 2; i++)
            bottom.OnTriggerEnter((Collider)ball.GetComponent(typeof(Collider)));
        Assert.Null(Application.loadedLevelName);
        bottom.OnTriggerEnter((Collider)ball.GetComponent(typeof(Collider)));
        Assert.Equal("PongMenu", Application.loadedLevelName);
        Assert.Equal(100, PlayerPrefs.GetInt("highScoreBreakout"));
    }

    [Fact]
    public void OnlyTheBallWearsBricksTheLastLevelEndsAndRecordsStand()
    {
        Level(4, 1);
        Engine.Step(Frame);
        // Five hits by an object that isn't the ball leave the brick standing, with its hits
        // counter at 3.
        Hit(bricks[0], Make("Paddle"), 5);
        Engine.Step(Frame);
        Assert.Equal(1, gui.Bricks.childCount);
        Assert.Equal(3, bricks[0].hits);
        Escape();
        Assert.Equal("PongMenu", Application.loadedLevelName);
        Application.loadedLevelName = null;

        // A saved 500 is above the current score, so it must survive the end of the last level.
        // Run(0.04f) steps two frames: one at t 0 and one at t 0.02.
        PlayerPrefs.SetInt("highScoreBreakout", 500);
        Hit(bricks[0], MakeBall().gameObject, 3);
        Run(0.04f);
        Assert.Equal("PongMenu", Application.loadedLevelName);
        Assert.Equal(500, PlayerPrefs.GetInt("highScoreBreakout"));
    }
}
