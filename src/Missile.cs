/// <summary>
/// When this object collides with one tagged Missile or Bomb, both are destroyed; every other
/// collision is ignored, and Start and Update do nothing.
/// </summary>
public class Missile : UnityEngine.MonoBehaviour
{
    public virtual void Start()
    {
        
    }
    
    public virtual void Update()
    {
        
    }
    
    public virtual void OnCollisionEnter(UnityEngine.Collision col)
    {
        if (col.gameObject.tag == "Missile" || col.gameObject.tag == "Bomb")
        {
            UnityEngine.Object.Destroy(col.transform.gameObject);
            UnityEngine.Object.Destroy(this.transform.gameObject);
        }
    }
}
