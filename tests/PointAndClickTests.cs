/*
 * Exercises a top-down point-and-click scene. The camera looks straight down and holds the
 * Controller, which gets a ground plane, the army as its selected character and a text mesh naming
 * what was last clicked, while a skeleton enemy is aimed at the army. Each test starts from the
 * constructor's scene after one frame. The first follows walking, chasing and one attack. The
 * second covers attack cooldown, death, switching characters, key-driven animations, camera
 * following, the reset after leaving the ground, and escaping to the menu.
 */
using UnityEngine;
using Xunit;

public class PointAndClickTests : Host
{
    Controller controller;
    CharacterController army;
    enemy skeleton;

    /// <summary>
    /// Builds a character standing at height 1 with an Animation and a 1x2x1 CharacterController,
    /// which Playing and the movement checks rely on.
    /// </summary>
    static CharacterController Character(string name, float x, float z)
    {
        GameObject o = Make(name, x, 1, z);
        o.AddComponent<Animation>();
        CharacterController c = o.AddComponent<CharacterController>();
        c.size = new Vector3(1, 2, 1);
        return c;
    }

    static bool Playing(Component c, string clip) => c.animation.IsPlaying(clip);

    public PointAndClickTests()
    {
        GameObject camera = MainCamera();
        camera.transform.position = new Vector3(0, 20, 0);
        // A 90 degree pitch points the camera straight down, so the clicks in these tests are
        // given as ground x and z.
        camera.transform.rotation = Quaternion.Euler(90, 0, 0);
        controller = camera.AddComponent<Controller>();
        controller.cam1 = (Camera)camera.GetComponent(typeof(Camera));
        controller.text = Make("Text").AddComponent<TextMesh>();
        Make("Ground", 0, -0.5f, 0, "Ground", new Vector3(100, 1, 100));
        controller.character = army = Character("Army 01", 0, 0);
        // The selected character sits on layer 2; the second test expects the layers to swap when
        // another character is picked.
        army.gameObject.layer = 2;
        skeleton = Character("skeletonFresh", 10, 5).gameObject.AddComponent<enemy>();
        skeleton.hero = army.transform;
        Engine.Step(Frame);
    }

    [Fact]
    public void WalksWhereClickedAttacksSkeletonsWhoChaseTheHero()
    {
        // The skeleton at (10, 5) turns toward the army at the origin: (-10, -5) normalised is
        // (-0.894, -0.447).
        Assert.Equal(-0.894f, skeleton.transform.forward.x, 2);
        Assert.Equal(-0.447f, skeleton.transform.forward.z, 2);
        Assert.True(Playing(skeleton, "run"));

        Hold(-10, 0);
        Assert.Equal("Ground", controller.text.text);
        Assert.True(Playing(army, "run"));
        // After 2.5 seconds the army has reached about x = -10, stopped on the ground and gone
        // back to idle.
        Run(2.5f);
        Assert.True(Playing(army, "idle"));
        Assert.InRange(army.transform.position.x, -10, -9);
        Assert.Equal(1, army.transform.position.y, 2);
        Assert.True(army.isGrounded);

        // After nine more seconds the skeleton has reached the army and is attacking; clicking it
        // starts the army's attack and takes 10 of its hit points.
        Run(9);
        Vector3 at = skeleton.transform.position;
        Assert.True(Playing(skeleton, "attack"));
        Hold(at.x, at.z);
        Assert.Equal("skeletonFresh", controller.text.text);
        Assert.True(Playing(army, "attack"));
        Assert.Equal(90, skeleton.hitPoints);
    }

    [Fact]
    public void CooldownKillsSelectionKeysAndCamera()
    {
        // The skeleton is parked 1.5 units away and frozen. Two instant clicks hit only once, and
        // a click after 0.3 s hits again, which shows the attack cooldown.
        skeleton.transform.position = new Vector3(1.5f, 1, 0);
        skeleton.speed = 0;
        Hold(1.5f, 0);
        Hold(1.5f, 0);
        Assert.Equal(90, skeleton.hitPoints);
        Run(0.3f);
        Hold(1.5f, 0);
        Assert.Equal(80, skeleton.hitPoints);
        // Nine more hits take it from 80 to 0 at ten each, and the die clip plays.
        for (int i = 0; i < 9; i++)
            skeleton.GetHit();
        Engine.Step(Frame);
        Assert.True(Playing(skeleton, "die"));
        Assert.Equal(0, skeleton.hitPoints);

        CharacterController king = Character("SpartanKing", 0, -5);
        Engine.Step(Frame);
        Hold(0, -5);
        Assert.Same(king, controller.character);
        Assert.Equal((0, 2), (army.gameObject.layer, king.gameObject.layer));

        KeyCode[] keys = { KeyCode.D, KeyCode.S, KeyCode.W, KeyCode.A };
        string[] clips = { "dance", "die", "diehard", "attack" };
        // Releasing D, S, W or A plays its own clip on the newly selected king.
        for (int i = 0; i < keys.Length; i++)
        {
            Input.keysUp.Add(keys[i]);
            Engine.Step(Frame);
            Assert.True(Playing(king, clips[i]));
        }

        // Moving the king to x = -13 shifts the camera to x = -24. Dropping the king to y = -9
        // returns both king and camera to x = 0, with the king back near ground level.
        king.transform.position = new Vector3(-13, 1, 0);
        Engine.Step(Frame);
        Assert.Equal(-24, controller.cam1.transform.position.x);
        king.transform.position = new Vector3(-11, -9, 0);
        Engine.Step(Frame);
        Assert.Equal(0, controller.cam1.transform.position.x);
        Assert.Equal(0, king.transform.position.x);
        Assert.InRange(king.transform.position.y, -0.5f, 0);
        Escape();
        Assert.Equal("PongMenu", Application.loadedLevelName);
    }
}
