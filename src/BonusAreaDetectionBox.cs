/*
 * A trigger volume: when an object named "Ball" enters, it plays its sound, spawns a one-second
 * particle effect and reports the hit to mainGameScript.
 */
using UnityEngine;

[System.Serializable]
public class BonusAreaDetectionBox : MonoBehaviour
{
    public Game2GUI mainGameScript;
    public GameObject particle_BonusArea;

    public virtual void OnTriggerEnter(Collider collider)
    {
        if (collider.transform.name == "Ball")
        {
            audio.Play();

            var clone = (GameObject) Instantiate(particle_BonusArea, transform.position, transform.rotation);
            Destroy(clone, 1f);

            mainGameScript.AddScoreForBonusArea();
        }
    }

    public virtual void Main()
    {
    }
}
