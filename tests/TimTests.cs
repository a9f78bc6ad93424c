/*
 * Tests the TIM part-placing scene. The constructor gives the TIM component on the main camera a
 * red ball and a plank prefab, both kinematic Player-tagged rigid bodies. It also adds an info
 * text, a background and a row of six buttons, which Click presses by index. Parts are placed by
 * choosing a button and then the background, and they can be dragged, simulated with play and
 * pause, rotated and removed. The tests also pin the wait between placements and the limits on
 * rotating and on placing during play.
 */
using UnityEngine;
using Xunit;

public class TimTests : Host
{
    TIM tim;

    static int Parts() => GameObject.FindGameObjectsWithTag("Player").Length;

    static Transform Part(string name)
    {
        GameObject o = Prefab(name, "Player");
        o.AddComponent<Rigidbody>().isKinematic = true;
        return o.transform;
    }

    public TimTests()
    {
        tim = MainCamera().AddComponent<TIM>();
        tim.infoText = Make("Info").AddComponent<TextMesh>();
        tim.redBall = Part("RedBall");
        tim.plank = Part("Plank");
        Make("Background", size: new Vector3(40, 30, 1));
        string[] names = { "RedBall", "Plank", "BtnPlay", "BtnPause", "BtnRemove", "BtnRotateLeft" };
        // Button i sits at x = -14 + 4i, y = 12, one unit in front of the background, the spot
        // Click(i) aims at.
        for (int i = 0; i < names.Length; i++)
            Make(names[i], -14 + 4 * i, 12, -1, size: new Vector3(2, 2, 1));
        Engine.Step(Frame);
    }

    static void Click(int button) => Hold(-14 + 4 * button, 12);

    [Fact]
    public void PlacesDragsPlaysPausesAndRemovesParts()
    {
        Click(0);
        Assert.Equal("RedBall", tim.infoText.text);
        // A placed part sits at z = -2.5, and the info text names the clone.
        Hold(0, 0);
        Transform ball = GameObject.FindWithTag("Player").transform;
        Assert.Equal("RedBall(Clone)", tim.infoText.text);
        Assert.Equal(new Vector3(0, 0, -2.5f), ball.position);
        Assert.Equal(1, Parts());

        // After a one-second wait, four holds drag the ball in steps to (2.4, 1.5).
        Run(1.1f);
        for (int i = 0; i <= 3; i++)
            Hold(0.8f * i, 0.5f * i);
        Assert.Equal(new Vector3(2.4f, 1.5f, -2.5f), ball.position);

        // Play lets the ball fall below y = 1. Pause puts it back at its placed position, and it
        // stays there while paused.
        Click(2);
        Run(0.5f);
        Assert.True(ball.position.y < 1);
        Click(3);
        Assert.Equal(new Vector3(2.4f, 1.5f, -2.5f), ball.position);
        Run(0.5f);
        Assert.Equal(1.5f, ball.position.y);

        // Selecting the ball and pressing remove deletes it a frame later; remove and rotate are
        // then pressed with no parts left.
        Hold(2.4f, 1.5f);
        Click(4);
        Engine.Step(Frame);
        Assert.Equal(0, Parts());
        Click(4);
        Click(5);
    }

    [Fact]
    public void PlacesMoreThanThirtyPartsAndPutsThemAllBack()
    {
        // Places 31 balls on a grid ten wide, two units apart, with rows three units apart,
        // waiting a second before each. Play then pause puts the 31st (i = 30) back at (-15, -1).
        for (int i = 0; i < 31; i++)
        {
            Run(1.1f);
            Click(0);
            Hold(-15 + i % 10 * 2, -10 + i / 10 * 3);
        }
        Assert.Equal(31, Parts());
        Run(1.1f);
        Click(2);
        Run(0.5f);
        Click(3);
        Assert.Equal(new Vector3(-15, -1, -2.5f), GameObject.FindGameObjectsWithTag("Player")[30].transform.position);
    }

    [Fact]
    public void OnePlacementASecondOnlyPlanksTurnAndNothingIsPlacedInPlay()
    {
        // Two placements within the same second leave only one part.
        Click(0);
        Click(4);
        Hold(-5, 0);
        Click(0);
        Hold(5, 0);
        Assert.Equal(1, Parts());
        // Rotate leaves the ball unturned, but it turns a plank.
        Run(1.1f);
        Click(5);
        Assert.Equal(Quaternion.identity, GameObject.FindWithTag("Player").transform.rotation);

        Click(1);
        Hold(5, 0);
        Assert.Equal(2, Parts());
        Transform plank = GameObject.FindGameObjectsWithTag("Player")[1].transform;
        Run(1.1f);
        Click(5);
        Assert.True(plank.rotation.z > 0.001f);

        // Once play is pressed the plank still reads kinematic, and choosing a ball and clicking
        // adds no part.
        Click(2);
        Assert.True(plank.rigidbody.isKinematic);
        Click(0);
        Hold(0, -5);
        Assert.Equal(2, Parts());
        Escape();
        Assert.Equal("PongMenu", Application.loadedLevelName);
    }
}
