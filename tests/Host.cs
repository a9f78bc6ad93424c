// The host's part for the tests: a fresh scene for each test, objects built in code, frames stepped.
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Host
{
    protected const float Frame = 0.02f;

    protected Host()
    {
        Engine.Reset();
    }

    /// <summary>A scene object; with a size it gets a box collider.</summary>
    protected static GameObject Make(string name, float x = 0, float y = 0, float z = 0, string tag = "Untagged", Vector3? size = null)
    {
        var o = new GameObject(name) { tag = tag };
        o.transform.position = new Vector3(x, y, z);
        if (size.HasValue)
            o.AddComponent<Collider>().size = size.Value;
        return o;
    }

    protected static GameObject Prefab(string name, string tag = "Untagged")
    {
        GameObject o = Make(name, tag: tag, size: new Vector3(1, 1, 1));
        o.isPrefab = true;
        return o;
    }

    /// <summary>The object named Ball, with its body, sound and spark.</summary>
    protected static Ball MakeBall()
    {
        GameObject o = Make("Ball", size: new Vector3(1, 1, 1));
        o.AddComponent<Rigidbody>().useGravity = false;
        o.AddComponent<AudioSource>();
        Ball ball = o.AddComponent<Ball>();
        ball.particle_spark = Prefab("Spark");
        return ball;
    }

    /// <summary>A camera tagged MainCamera at z -10, looking along z.</summary>
    protected static GameObject MainCamera()
    {
        GameObject o = Make("Main Camera", z: -10, tag: "MainCamera");
        o.AddComponent<Camera>();
        return o;
    }

    protected static void Run(float seconds)
    {
        for (float t = 0; t < seconds - 0.001f; t += Frame)
            Engine.Step(Frame);
    }

    /// <summary>Holds the mouse at a screen point for a frame.</summary>
    protected static void Hold(float x, float y)
    {
        Input.mouseButtons.Add(0);
        Input.mousePosition = new Vector3(x, y, 0);
        Engine.Step(Frame);
    }

    protected static void Escape()
    {
        Input.keysUp.Add(KeyCode.Escape);
        Engine.Step(Frame);
    }
}
