/*
 * Launches the ball with an impulse on wake, speeds it up by 5% per axis every two seconds, and
 * plays a sound and a one-second spark on each collision.
 */
using UnityEngine;

[System.Serializable]
public class Ball : MonoBehaviour
{
    public GameObject particle_spark;

    public virtual void Awake()
    {
        rigidbody.AddForce(20, 20, 0, ForceMode.Impulse);

        // Runs first after 2 seconds, then every 2 seconds, and is looked up by method name.
        InvokeRepeating("IncreaseBallVelocity", 2, 2);
    }

    public virtual void OnCollisionEnter(Collision collision)
    {
        audio.Play();

        var clone = (GameObject) Instantiate(particle_spark, transform.position, transform.rotation);
        Destroy(clone, 1f);
    }

    public virtual void IncreaseBallVelocity()
    {
        // Each axis grows only while strictly inside -40..40, so x = 38 becomes 39.9, then 41.895,
        // and then stays.
        if (!((rigidbody.velocity.x >= 40)))
        {
            if (!((rigidbody.velocity.x <= -40)))
            {
                var velocity = rigidbody.velocity;
                velocity.x = (rigidbody.velocity.x*1.05f);
                rigidbody.velocity = velocity;
            }
        }
        if (!((rigidbody.velocity.y >= 40)))
        {
            if (!((rigidbody.velocity.y <= -40)))
            {
                var velocity = rigidbody.velocity;
                velocity.y = (rigidbody.velocity.y*1.05f);
                rigidbody.velocity = velocity;
            }
        }

        
        Debug.Log("Velocity = " + rigidbody.velocity);
    }

    public virtual void Main()
    {
    }
}
