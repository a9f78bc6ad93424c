/// <summary>
/// Flies a UFO sideways at one of three speeds and destroys it beyond x of -20 or 70. When a
/// Missile or Bomb hits it, it explodes and adds points to the LevelController found on the
/// MainCamera-tagged object.
/// </summary>
public class UFO : UnityEngine.MonoBehaviour
{
    
    public UnityEngine.GameObject explosionEffect;
    
    public LevelController levelController;
    
    public int ufoDirection = 1;
    
    public int ufoType = 1;
    
    public virtual void Awake()
    {
        levelController = ((LevelController)(UnityEngine.GameObject.FindWithTag("MainCamera").GetComponent(typeof(LevelController))));
        // A UFO that starts exactly at x = 0 flies right; any other start flies left.
        if ((this.transform.position.x == 0))
        {
            ufoDirection = 1;
        }
        else
        {
            ufoDirection = -1;
        }
        // Integer Range excludes its upper bound, so ufoType is 1, 2 or 3.
        ufoType = UnityEngine.Random.Range(1, 4);
        
        
    }
    
    // Update is called once per frame
    public virtual void Update()
    {
        // Speed is 6 units per second per type: type 3 flying left moves -18 units per second.
        float step = (ufoDirection * ufoType * 6 * UnityEngine.Time.deltaTime);
        this.transform.Translate(step, 0, 0);
        if ((((this.transform.position.x > 70)) || (((this.transform.position.x < -20)))))
        {
            UnityEngine.Object.Destroy(this.transform.gameObject);
        }
    }
    
    public virtual void OnCollisionEnter(UnityEngine.Collision col)
    {
        if ((col.gameObject.tag == "Missile" || col.gameObject.tag == "Bomb"))
        {
            UnityEngine.Color currentColor = this.renderer.material.color;
            UnityEngine.Object.Destroy(col.transform.gameObject);
            UnityEngine.Object.Instantiate(explosionEffect, this.transform.position, UnityEngine.Quaternion.identity);
            UnityEngine.Object.Destroy(this.transform.gameObject);
            // Faster types score more, at 150 points per type, so type 2 adds 300.
            levelController.score = (levelController.score + (150 * ufoType));
            print(levelController.score);
        }
    }
}
