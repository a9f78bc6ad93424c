public class block : UnityEngine.MonoBehaviour
{
    
    public virtual void Start()
    {
        
    }
    
    public virtual void Update()
    {
        
    }
    
    /// <summary>
    /// Each hit moves the block one step along a damage sequence. Any colour other than yellow
    /// or red becomes yellow, yellow becomes red, and red destroys the block.
    /// </summary>
    public virtual void OnCollisionEnter(UnityEngine.Collision col)
    {
        
        if ((col.gameObject.tag == "Missile" || col.gameObject.tag == "Bomb"))
        {
            UnityEngine.Color currentColor = this.renderer.material.color;
            UnityEngine.Object.Destroy(col.transform.gameObject);
            if ((((currentColor != UnityEngine.Color.yellow)) 
                    && ((currentColor != UnityEngine.Color.red))))
            {
                this.renderer.material.color = UnityEngine.Color.yellow;
            }
            
            else if ((this.renderer.material.color == UnityEngine.Color.yellow))
            {
                this.renderer.material.color = UnityEngine.Color.red;
            }
            
            else if ((this.renderer.material.color == UnityEngine.Color.red))
            {
                UnityEngine.Object.Destroy(this.transform.gameObject);
            }
        }
    }
}
