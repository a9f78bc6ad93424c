/// <summary>
/// Acts as a trigger that destroys any object tagged Missile or Bomb entering it; all other objects
/// pass untouched.
/// </summary>
public class TOP : UnityEngine.MonoBehaviour
{
    public virtual void OnTriggerEnter(UnityEngine.Collider col)
    {
        
        if ((col.gameObject.tag == "Missile" || col.gameObject.tag == "Bomb"))
        {
            UnityEngine.Object.Destroy(col.transform.gameObject);
        }
    }
}
