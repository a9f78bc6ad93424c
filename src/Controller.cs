/*
 * Drives a point-and-click character: a mouse click, or up to nine touches, is raycast from the
 * main camera each frame. The hit object's name or tag decides whether to switch the controlled
 * CharacterController, walk toward a point, or attack an enemy. The target is then approached with
 * CharacterController.Move under gravity. The camera snaps between two x positions depending on
 * the character's side of x = -12, and a character below y = -8 is put back at the origin. One
 * shared cooldown paces moves and attacks.
 */
using UnityEngine;

[System.Serializable]
public class Controller : MonoBehaviour
{
    public CharacterController character;
    public int speed = 5;
    public TextMesh text;
    public Camera cam1;
    public CharacterController enemy1;
    public CharacterController enemy2;
    /// <summary>
    /// Destination at the character's own height; moving stays true until the character is within 1
    /// unit of it.
    /// </summary>
    private Vector3 targetLocation;
    private bool moving;
    private float rotationTarget;
    private float rotationVelocity;
    private Vector3 velocity;
    private Ray ray;
    private RaycastHit rayCastHit;
    private float touchDist;
    /// <summary>
    /// Seconds that must pass after one move or attack before input can start another.
    /// </summary>
    public float minimumTimeUntilMove = 0.25f;
    /// <summary>
    /// Time.time after which input may act again; it starts at 0, so the first input is not held
    /// back.
    /// </summary>
    private float actionCooldown;

    public virtual void Start()
    {
        print(enemy1);
    }

    public virtual void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            Application.LoadLevel("PongMenu");
        }
        
        // Debug keys play named animations on whichever character is currently controlled.
        if (Input.GetKeyUp(KeyCode.D))
        {
            character.animation.Play("dance");
        }
        if (Input.GetKeyUp(KeyCode.S))
        {
            character.animation.Play("die");
        }
        if (Input.GetKeyUp(KeyCode.W))
        {
            character.animation.Play("diehard");
        }
        if (Input.GetKeyUp(KeyCode.A))
        {
            character.animation.Play("attack");
        }
        // The mouse path runs only with no touches, so mouse and touch input never both act in one
        // frame.
        if (Input.GetMouseButton(0) && (((Input.touchCount == 0))))
        {
            ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray, out rayCastHit))
            {
                // The label shows the hit object's name, and the checks below read that same text.
                text.text = rayCastHit.transform.name;
                
                if ((text.text == "SpartanKing" || text.text == "skeletonFresh " || text.text == "skeletonNormal "))
                {
                    // Layer 0 is Default and layer 2 is Unity's Ignore Raycast layer, so the newly
                    // selected character no longer blocks later rays, while the previous one
                    // becomes clickable again.
                    character.transform.gameObject.layer = 0;
                    character = (CharacterController) rayCastHit.transform.GetComponent(typeof(CharacterController));
                    character.transform.gameObject.layer = 2;
                }
                
                if ((text.text == "Army 01" || text.text == string.Empty || text.text == string.Empty))
                {
                    character.transform.gameObject.layer = 0;
                    character = (CharacterController) rayCastHit.transform.GetComponent(typeof(CharacterController));
                    character.transform.gameObject.layer = 2;
                }
                
                if (((text.text == string.Empty || text.text == "skeletonFresh" || text.text == "skeletonNormal")))
                {
                    // Distance is measured in 3D from the character to the hit point: more than 2
                    // units away walks toward it, and closer attacks.
                    touchDist = (character.transform.position - rayCastHit.point).magnitude;

                    if ((touchDist > 2) && (Time.time > actionCooldown))
                    {
                        targetLocation = rayCastHit.point;
                        targetLocation.y = character.transform.position.y;
                        moving = true;
                        // Example: a click at Time.time 10.0 sets the cooldown to 10.25, so a
                        // click at 10.1 is ignored.
                        actionCooldown = (Time.time + minimumTimeUntilMove);
                    }
                    else if ((Time.time > actionCooldown))
                    {
                        actionCooldown = (Time.time + minimumTimeUntilMove);
                        character.animation.Play("attack");
                        
                        // LookAt can tilt the character toward a target at another height;
                        // clearing the quaternion's x and z parts leaves only a turn about the
                        // vertical axis.
                        character.transform.LookAt(rayCastHit.transform);
                        
                        var rotation = character.transform.rotation;
                        rotation.x = 0.0f;
                        character.transform.rotation = rotation;
                        
                        rotation = character.transform.rotation;
                        rotation.z = 0.0f;
                        character.transform.rotation = rotation;
                        
                        ((enemy) rayCastHit.transform.GetComponent(typeof(enemy))).GetHit();
                    }
                }

                // Ground clicks use a smaller 1-unit threshold and, unlike the branch above, do
                // nothing when the point is close.
                if (rayCastHit.transform.tag == "Ground" && (Time.time > actionCooldown)) 
                {
                    touchDist = (character.transform.position - rayCastHit.point).magnitude;
                    if((touchDist > 1))
                    {
                        targetLocation = rayCastHit.point;
                        targetLocation.y = character.transform.position.y;
                        moving = true;
                        actionCooldown = (Time.time + minimumTimeUntilMove);
                    }
                }
            }
        }
        
        if ((Input.touchCount > 0))
        {
            // Touches are handled in index order, at most nine; once one touch moves or attacks,
            // the cooldown blocks moves and attacks for later touches in that frame.
            for(int i = 0; i < 9 && i < Input.touchCount; i++)
            {
                // Cast ray
                ray = Camera.main.ScreenPointToRay(Input.GetTouch(i).position);
                // Check for hit with the ray
                if (Physics.Raycast(ray, out rayCastHit))
                {
                    text.text = rayCastHit.transform.name;
                    
                    if ((text.text == "SpartanKing" || text.text == "skeletonFresh " || text.text == "skeletonNormal "))
                    {
                        character.transform.gameObject.layer = 0;
                        character = (CharacterController) rayCastHit.transform.GetComponent(typeof(CharacterController));
                        character.transform.gameObject.layer = 2;
                    }
                    
                    if ((text.text == "Army 01" || text.text == string.Empty || text.text == string.Empty))
                    {
                        character.transform.gameObject.layer = 0;
                        character = (CharacterController) rayCastHit.transform.GetComponent(typeof(CharacterController));
                        character.transform.gameObject.layer = 2;
                    }
                    
                    if (((text.text == string.Empty || text.text == "skeletonFresh" || text.text == "skeletonNormal")))
                    {
                        touchDist = (character.transform.position - rayCastHit.point).magnitude;

                        if ((touchDist > 2) && (Time.time > actionCooldown))
                        {
                            targetLocation = rayCastHit.point;
                            targetLocation.y = character.transform.position.y;
                            moving = true;
                            actionCooldown = (Time.time + minimumTimeUntilMove);
                        }
                        else if ((Time.time > actionCooldown))
                        {
                            actionCooldown = (Time.time + minimumTimeUntilMove);
                            // Unlike the mouse path, the touch attack does not turn the character
                            // toward the enemy.
                            character.animation.Play("attack");
                            ((enemy) rayCastHit.transform.GetComponent(typeof(enemy))).GetHit();
                        }
                    }

                    if (rayCastHit.transform.tag == "Ground" && (Time.time > actionCooldown)) 
                    {
                        touchDist = (character.transform.position - rayCastHit.point).magnitude;
                        if((touchDist > 1))
                        {
                            targetLocation = rayCastHit.point;
                            targetLocation.y = character.transform.position.y;
                            moving = true;
                            actionCooldown = (Time.time + minimumTimeUntilMove);
                        }
                    }
                }
            }
        }

        
        // Left of x = -12 the camera moves to x = -24 and right of it to x = 0; at exactly -12
        // neither branch runs and the camera stays.
        if (!((character.transform.position.x >= -12)))
        {
            var camPosition = cam1.transform.position;
            camPosition.x = -24;
            cam1.transform.position = camPosition;
            
            // Falling below y = -8 on either side puts the character back at the origin.
            if (!((character.transform.position.y >= -8)))
            {
                character.transform.position = Vector3.zero;
            }
        }

        
        if (!((character.transform.position.x <= -12)))
        {
            var camPosition = cam1.transform.position;
            camPosition.x = 0;
            cam1.transform.position = camPosition;
            
            if (!((character.transform.position.y >= -8)))
            {
                character.transform.position = Vector3.zero;
            }
        }

        
        // Apply movement towards target
        var targetVector = Vector3.zero;
        if ((moving))
        {
            // Only horizontal distance counts, so a target on a slope still ends movement once
            // within 1 unit in x and z.
            targetVector = (targetLocation - character.transform.position);
            targetVector.y = 0;
            var targetDistance = targetVector.magnitude;
            
            if ((targetDistance < 1))
            {
                moving = false;
                character.animation.Play("idle");
            }
            else
            {
                character.animation.Play("run");
                // Example with speed 5: a target 10 units away gives 5 units per second toward it,
                // before gravity is added.
                targetVector = (targetVector.normalized * speed);
            }
        }


        targetVector += velocity;
        // Gravity is added every frame, moving or not, so the controller keeps pressing down and
        // isGrounded can report contact.
        targetVector += Physics.gravity;

        // Scaling by deltaTime turns the per-second vector into this frame's step, e.g. (5, -9.81,
        // 0) at 0.02 s gives (0.1, -0.196, 0).
        targetVector *= Time.deltaTime;

        character.Move(targetVector);

        if ((character.isGrounded))
            velocity = Vector3.zero;

        FaceMovementDirection();
    }

    public virtual void FaceMovementDirection()
    {
        var horizontalVelocity = character.velocity;
        horizontalVelocity.y = 0;
        // Reads the controller's velocity after Move and turns only above 0.1 units per second, so
        // standing still keeps the last facing.
        if ((horizontalVelocity.magnitude > 0.1f)) character.transform.forward = horizontalVelocity.normalized;
    }

    public virtual void Main()
    {
    }
}
