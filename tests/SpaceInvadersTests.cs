/*
 * Tests the Space Invaders level. Build wires a LevelController on the main camera with three
 * invader prefabs, a two-block shield prefab, a player prefab, bomb and missile projectiles, score
 * texts and on-screen left, right and fire buttons. It then places one live player and steps a
 * frame so the level spawns its wave. The tests follow firing, scoring, the invaders' march,
 * losing and regaining lives and the restart after the last life. They also cover UFOs, shield
 * blocks, missiles and the top boundary. Most checks count objects by tag, so each object's tag
 * decides what it counts as.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SpaceInvadersTests : Host
{
    LevelController lc;
    GameObject left, right, fire;

    /// <summary>
    /// The number of live objects with the tag, used to measure spawns and removals.
    /// </summary>
    static int Count(string tag) => GameObject.FindGameObjectsWithTag(tag).Length;

    static Collider Box(GameObject o) => (Collider)o.GetComponent(typeof(Collider));

    static GameObject Shape(string name, string tag, Material material)
    {
        GameObject o = Prefab(name, tag);
        o.AddComponent<Renderer>().sharedMaterial = material;
        return o;
    }

    /// <summary>
    /// Projectiles float without gravity. Only the missile gets a Missile component; the bomb stays
    /// a bare rigid body.
    /// </summary>
    static Rigidbody Projectile(string tag)
    {
        GameObject o = Prefab(tag, tag);
        Rigidbody body = o.AddComponent<Rigidbody>();
        body.useGravity = false;
        if (tag == "Missile")
            o.AddComponent<Missile>();
        return body;
    }

    /// <summary>
    /// The prefab and the placed player get the same three button transforms, so a respawned player
    /// responds to the same on-screen buttons.
    /// </summary>
    PlayerScript Player(GameObject o)
    {
        PlayerScript p = o.AddComponent<PlayerScript>();
        p.buttonLeftOn = left.transform;
        p.buttonRightOn = right.transform;
        p.buttonXOn = fire.transform;
        p.projectile = Projectile("Missile");
        p.explosionEffect = Prefab("Explosion");
        return p;
    }

    PlayerScript Build()
    {
        GameObject camera = MainCamera();
        lc = camera.AddComponent<LevelController>();
        left = Make("Left", -20, -45, size: new Vector3(4, 4, 1));
        right = Make("Right", -10, -45, size: new Vector3(4, 4, 1));
        fire = Make("X", 50, -45, size: new Vector3(4, 4, 1));
        lc.invadersPrefab = new Transform[3];
        for (int i = 0; i < 3; i++)
        {
            GameObject invader = Shape("Invader", "Enemy", new Material());
            invader.AddComponent<Invader>().explosionEffect = Prefab("Explosion");
            lc.invadersPrefab[i] = invader.transform;
        }
        GameObject shield = Prefab("Shield", "Shield");
        for (int i = 0; i < 2; i++)
        {
            // Shield blocks start green; the third test expects hits to step a block through
            // yellow and red.
            GameObject piece = Shape("Block", "Untagged", new Material { color = Color.green });
            piece.AddComponent<block>();
            piece.transform.parent = shield.transform;
            piece.transform.position = new Vector3(i, 0, 0);
        }
        lc.shield = shield.transform;
        lc.player = Player(Prefab("Player", "Player")).transform;
        lc.projectile = Projectile("Bomb");
        lc.scoreText = Make("Score").AddComponent<TextMesh>();
        lc.livesText = Make("Lives").AddComponent<TextMesh>();
        lc.highScoreText = Make("High").AddComponent<TextMesh>();
        PlayerScript player = Player(Make("Player", 20, -35, tag: "Player", size: new Vector3(3, 2, 1)));
        Engine.Step(Frame);
        return player;
    }

    [Fact]
    public void PlayerShootsInvadersMarchAndLevelsFollow()
    {
        PlayerScript player = Build();
        // One frame of the level spawns 66 invaders and 4 shields from the prefabs.
        Assert.Equal(66, Count("Enemy"));
        Assert.Equal(4, Count("Shield"));

        // Two presses of the X button leave a single missile. It sits 4 units above the player at
        // x = 20 and has moved for one frame at 50 units per second.
        Hold(50, -45);
        Hold(50, -45);
        GameObject missile = GameObject.FindWithTag("Missile");
        Assert.Equal(1, Count("Missile"));
        Assert.Equal(new Vector3(20, -31 + 50 * Frame, 0), missile.transform.position);
        // Holding the left button moves the player left at 30 units per second for one frame.
        Hold(-20, -45);
        Assert.Equal(20 - 30 * Frame, player.transform.position.x, 3);

        GameObject[] invaders = GameObject.FindGameObjectsWithTag("Enemy");
        // The top-row invader at y = 20 is the one shot; the corner invader at (40, 0) is kept to
        // track the march.
        GameObject top = invaders.First(o => o.transform.position.y == 20);
        Transform corner = invaders.First(o => o.transform.position.x == 40 && o.transform.position.y == 0).transform;
        ((Invader)top.GetComponent(typeof(Invader))).OnTriggerEnter(Box(missile));
        // The hit scores 40 and sets the move interval to 2.5 × 66 / 60 = 2.75.
        Assert.Equal(40, lc.score);
        Assert.Equal(2.5f * 66 / 60, lc.moveInterval, 3);
        // On the next frame both the invader and the missile are gone, and firing works again.
        Engine.Step(Frame);
        Assert.Equal(65, Count("Enemy"));
        Assert.Equal(0, Count("Missile"));
        Hold(50, -45);
        Assert.Equal(1, Count("Missile"));

        // With a 0.2 s interval, 2.6 s brings the corner invader to x = 42. The loop then waits
        // for moveDirection to change from 1. Shortly after, the corner sits at (52, -4), one row
        // lower, and bombs are in play.
        lc.moveInterval = 0.2f;
        Run(2.6f);
        Assert.Equal(42, corner.position.x);
        for (int i = 0; i < 500 && lc.moveDirection == 1; i++)
            Engine.Step(Frame);
        Run(0.15f);
        Assert.Equal(new Vector3(52, -4, 0), corner.position);
        Assert.NotEqual(0, Count("Bomb"));

        // A bomb touching the player costs a life, 3 down to 2. The player is gone after 0.5 s,
        // and a clone of the prefab is back 0.6 s later.
        player.OnTriggerEnter(Box(Make("Bomb", tag: "Bomb", size: new Vector3(1, 1, 1))));
        Assert.Equal(2, lc.lives);
        Run(0.5f);
        Assert.Equal(0, Count("Player"));
        Run(0.6f);
        Assert.Equal("Player(Clone)", GameObject.FindWithTag("Player").name);

        // Clearing every invader brings a fresh wave of 66 within 0.5 s, with level reading 1.
        foreach (GameObject invader in GameObject.FindGameObjectsWithTag("Enemy"))
            Object.Destroy(invader);
        Run(0.5f);
        Assert.Equal(66, Count("Enemy"));
        Assert.Equal(1, lc.level);
    }

    [Fact]
    public void LastLifeEndsTheGameAndExtraLivesComeEvery2500()
    {
        PlayerScript player = Build();
        // Passing 2500 grants an extra life, 3 to 4, and moves the next threshold to 5000.
        lc.score = 2501;
        Engine.Step(Frame);
        Assert.Equal(4, lc.lives);
        Assert.Equal(5000, lc.nextExtraLife);
        // Losing the last life stores 2501 as the SI high score and shows it. The level then
        // restarts with score 0, lives 3, level 1, a full wave, the shields and one player.
        lc.lives = 1;
        player.OnTriggerEnter(Box(Make("Bomb", tag: "Bomb", size: new Vector3(1, 1, 1))));
        Run(1.1f);
        Assert.Equal(2501, PlayerPrefs.GetInt("SIhighScore"));
        Assert.Equal("2501", lc.highScoreText.text);
        Assert.Equal((0, 3, 1), (lc.score, lc.lives, lc.level));
        Assert.Equal(66, Count("Enemy"));
        Assert.Equal(4, Count("Shield"));
        Assert.Equal(1, Count("Player"));

        Escape();
        Assert.Equal("PongMenu", Application.loadedLevelName);
    }

    [Fact]
    public void UfosShieldsMissilesAndTheTop()
    {
        Build();
        GameObject ufo = Shape("UFO", "Untagged", new Material());
        ufo.AddComponent<UFO>().explosionEffect = Prefab("Explosion");
        // A UFO's direction follows the side it appears on: 1 at x = 0 and -1 at x = 60. The
        // right-hand UFO moves left at ufoType × 6 units per second.
        var fromLeft = (Transform)Object.Instantiate(ufo.transform, new Vector3(0, 25, 0), Quaternion.identity);
        var fromRight = (UFO)Object.Instantiate(ufo.GetComponent(typeof(UFO)), new Vector3(60, 25, 0), Quaternion.identity);
        Assert.Equal(1, ((UFO)fromLeft.GetComponent(typeof(UFO))).ufoDirection);
        Assert.Equal(-1, fromRight.ufoDirection);
        Engine.Step(Frame);
        Assert.Equal(60 - fromRight.ufoType * 6 * Frame, fromRight.transform.position.x, 3);
        // A missile hit scores 150 for each unit of ufoType.
        fromRight.OnCollisionEnter(new Collision(Make("Missile", tag: "Missile")));
        Assert.Equal(150 * fromRight.ufoType, lc.score);


        // Both blocks share one material, yet bomb hits recolour only the first block, green to
        // yellow to red. A missile then destroys it, and no bomb or missile is left after that
        // frame.
        var shared = new Material { color = Color.green };
        block[] pieces = new block[2];
        for (int i = 0; i < 2; i++)
        {
            GameObject piece = Make("Block", size: new Vector3(1, 1, 1));
            piece.AddComponent<Renderer>().sharedMaterial = shared;
            pieces[i] = piece.AddComponent<block>();
        }
        foreach (Color expected in new[] { Color.yellow, Color.red })
        {
            pieces[0].OnCollisionEnter(new Collision(Make("Bomb", tag: "Bomb")));
            Assert.Equal(expected, pieces[0].renderer.material.color);
        }
        Assert.Equal(Color.green, pieces[1].renderer.material.color);
        pieces[0].OnCollisionEnter(new Collision(Make("Missile", tag: "Missile")));
        Engine.Step(Frame);
        Assert.True(pieces[0] == null);
        Assert.Equal(0, Count("Bomb") + Count("Missile"));

        // A missile that hits an invader stays in play, and the top boundary leaves an
        // Enemy-tagged object alone. After the missile meets a bomb and a stray missile reaches
        // the top, no bombs or missiles remain.
        Missile missile = Make("Missile", tag: "Missile").AddComponent<Missile>();
        missile.OnCollisionEnter(new Collision(Make("Enemy", tag: "Enemy")));
        TOP top = Make("Top").AddComponent<TOP>();
        GameObject shot = Make("Shot", tag: "Enemy", size: new Vector3(1, 1, 1));
        top.OnTriggerEnter(Box(shot));
        Engine.Step(Frame);
        Assert.Equal(1, Count("Missile"));
        Assert.True(shot != null);
        missile.OnCollisionEnter(new Collision(Make("Bomb", tag: "Bomb")));
        top.OnTriggerEnter(Box(Make("Stray", tag: "Missile", size: new Vector3(1, 1, 1))));
        Engine.Step(Frame);
        Assert.Equal(0, Count("Bomb") + Count("Missile"));
    }
}
