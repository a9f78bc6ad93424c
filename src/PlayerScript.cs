/// <summary>
/// Moves the player sideways and fires while the left mouse button is held over on-screen button
/// objects, which a raycast from the main camera finds each frame. Only hits on the left, right and
/// X button transforms have an effect. Shooting allows one live projectile at a time, tracked in
/// clone. When a Bomb-tagged trigger reaches the player, the player explodes and the
/// LevelController on the MainCamera-tagged object loses a life, then either brings in a new player
/// or ends the game.
/// </summary>
public class PlayerScript : UnityEngine.MonoBehaviour
{
    
    public UnityEngine.Transform ps_Buttons;
    
    public UnityEngine.Transform buttonUpOn;
    
    public UnityEngine.Transform buttonDownOn;
    
    public UnityEngine.Transform buttonLeftOn;
    
    public UnityEngine.Transform buttonRightOn;
    
    public UnityEngine.Transform buttonXOn;
    
    public UnityEngine.Transform buttonCircleOn;
    
    public UnityEngine.Transform buttonSquareOn;
    
    public UnityEngine.Transform buttonTriangleOn;
    
    public UnityEngine.Transform buttonLOn;
    
    public UnityEngine.Transform buttonROn;
    
    public UnityEngine.Rigidbody projectile;
    
    public UnityEngine.GameObject explosionEffect;
    
    public float speed = 30f;
    
    public float rotationSpeed = 100f;
    
    private UnityEngine.Ray ray;
    
    private UnityEngine.RaycastHit rayCastHit;
    
    private LevelController levelController;
    
    public UnityEngine.Rigidbody clone;
    
    public virtual void Start()
    {
        // Start requires an object tagged MainCamera that carries a LevelController, because
        // OnTriggerEnter uses it for lives.
        levelController = ((LevelController)(UnityEngine.GameObject.FindWithTag("MainCamera").GetComponent(typeof(LevelController))));
    }
    
    public virtual void Update()
    {
        if (UnityEngine.Input.GetMouseButton(0))
        {
            ray = UnityEngine.Camera.main.ScreenPointToRay(UnityEngine.Input.mousePosition);
            if (UnityEngine.Physics.Raycast(ray, out rayCastHit))
            {
                // Movement scales by frame time: at speed 30 and a 0.02 s frame, one frame held on
                // the left button moves the player 0.6 units along local -X.
                if ((rayCastHit.transform == buttonLeftOn))
                    this.transform.Translate((-speed * UnityEngine.Time.deltaTime), 0, 0);
                if ((rayCastHit.transform == buttonRightOn))
                    this.transform.Translate((speed * UnityEngine.Time.deltaTime), 0, 0);
                if ((rayCastHit.transform == buttonXOn))
                    Shoot();
            }
        }
    }
    
    public virtual void Shoot()
    {
        // clone stays set until its projectile is destroyed, and Unity's null comparison then
        // reports it as null, so holding X fires only one projectile at a time.
        if ((clone == null))
        {
            // The projectile spawns 4 units above the player and leaves at 50 units per second
            // along the player's local up axis.
            clone = ((UnityEngine.Rigidbody)(UnityEngine.Object.Instantiate(projectile, (this.transform.position + new UnityEngine.Vector3(0, 4, 0)), this.transform.rotation)));
            clone.velocity = this.transform.TransformDirection((UnityEngine.Vector3.up * 50));
        }
    }
    
    public virtual void OnTriggerEnter(UnityEngine.Collider col)
    {
        if ((col.gameObject.tag == "Bomb"))
        {
            UnityEngine.Object.Destroy(col.transform.gameObject);
            UnityEngine.Object.Instantiate(explosionEffect, this.transform.position, UnityEngine.Quaternion.identity);
            
            UnityEngine.Object.Destroy(this.transform.gameObject);
            levelController.lives = (levelController.lives - 1);
            if ((levelController.lives > 0))
            {
                // The coroutine runs on levelController because coroutines started on this
                // component stop when its object is destroyed.
                levelController.StartCoroutine(levelController.NewPlayer());
            }
            else
            {
                levelController.GameOver();
            }
        }
    }
}
