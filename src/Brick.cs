/*
 * Counts ball collisions down from hits; at zero it spawns a one-second effect, awards the
 * bonus-area score and destroys itself.
 */
using UnityEngine;

[System.Serializable]
public class Brick : MonoBehaviour
{
    public BreakoutGUI mainGameScript;
    public GameObject particle_BonusArea;
    public int hits = 3;

    public virtual void OnCollisionEnter(Collision collision)
    {
        if ((collision.transform.name == "Ball"))
        {
            --hits;
        }
        // Only ball hits lower the count, so with the default 3 the third ball hit removes the
        // brick.
        if ((hits < 1))
        {
            var clone = (GameObject) Instantiate(particle_BonusArea, transform.position, transform.rotation);
            Destroy(clone, 1f);
            mainGameScript.AddScoreForBonusArea();
            Destroy(gameObject);
        }
    }

    public virtual void Main()
    {
    }
}
