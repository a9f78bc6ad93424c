/*
 * Chases the hero on the ground plane with its CharacterController, playing attack within 1 unit
 * and run otherwise. Each GetHit call takes 10 hit points until the enemy plays die and stops
 * updating.
 */
using UnityEngine;

[System.Serializable]
public class enemy : MonoBehaviour
{
    public int hitPoints = 100;
    private bool dead;
    public Transform hero;
    public int speed = 2;
    private Vector3 velocity;

    public virtual void Start()
    {
    }

    /// <summary>
    /// Chases the hero every frame until it dies, so hero must be assigned.
    /// </summary>
    public virtual void Update()
    {
        if (dead) return;
        // Height difference is dropped, so the chase and the attack range use horizontal distance
        // only.
        var targetVector = (hero.transform.position - transform.position);
        targetVector.y = 0;
        var targetDistance = targetVector.magnitude;
        
        // Inside 1 unit the raw offset is kept, so the enemy still drifts by less than 1 unit per
        // second while attacking.
        if ((targetDistance < 1))
        {
            animation.Play("attack");
        }
        else
        {
            animation.Play("run");
            targetVector = (targetVector.normalized * speed);
        }


        targetVector += velocity;
        targetVector += Physics.gravity;

        targetVector *= Time.deltaTime;

        ((CharacterController) GetComponent(typeof(CharacterController))).Move(targetVector);

        if ((((CharacterController) GetComponent(typeof(CharacterController))).isGrounded))
            velocity = Vector3.zero;

        FaceMovementDirection();
    }

    public virtual void FaceMovementDirection()
    {
        var horizontalVelocity = ((CharacterController) GetComponent(typeof(CharacterController))).velocity;
        horizontalVelocity.y = 0;
        // Turns only above 0.1 units per second of horizontal speed, so an enemy that stops keeps
        // its facing.
        if ((horizontalVelocity.magnitude > 0.1f)) transform.forward = horizontalVelocity.normalized;
    }

    public virtual void GetHit()
    {
        if (!dead)
        {
            // Starting at 100, the tenth hit brings hit points to 0 and kills; hits after death
            // are ignored.
            hitPoints -= 10;
            
            if (hitPoints > 0)
            {
                animation.Play("gethit");
            }
            else
            {
                print("Arrg!");
                animation.Play("die");
                dead = true;
            }
        }
    }

    public virtual void Main()
    {
    }
}
