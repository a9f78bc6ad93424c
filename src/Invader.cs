/*
 * Handles an invader being hit by a Missile-tagged trigger. It scores by which prefab material it
 * shares, then speeds up the formation through LevelController.Hasten. Finally it removes both the
 * missile and itself and leaves an explosion behind.
 */
using System;
using UnityEngine;

[Serializable]
public class Invader : MonoBehaviour
{
	public LevelController levelController;
	public GameObject explosionEffect;

	// Use this for initialization
	public virtual void Start()
	{
		levelController = (LevelController)GameObject.FindWithTag("MainCamera").GetComponent(typeof(LevelController));
	}

	// Update is called once per frame
	public virtual void Update()
	{
	}

	public virtual void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag == "Missile")
		{
			Material invader1 = levelController.invadersPrefab[0].renderer.sharedMaterial;
			Material invader2 = levelController.invadersPrefab[1].renderer.sharedMaterial;
			Material invader3 = levelController.invadersPrefab[2].renderer.sharedMaterial;
			Material invadermat = this.renderer.sharedMaterial;
			// Matching is by shared material: prefab 0 is worth 40, prefab 1 is worth 20 and
			// prefab 2 is worth 10. An unmatched material scores nothing, but the invader is still
			// destroyed.
			if (invadermat == invader1)
			{
				levelController.score += 40;
			}
			if (invadermat == invader2)
			{
				levelController.score += 20;
			}
			if (invadermat == invader3)
			{
				levelController.score += 10;
			}
			print(levelController.score);
			levelController.Hasten();
			Destroy(col.transform.gameObject);
			Instantiate(explosionEffect, transform.position, Quaternion.identity);
			Destroy(transform.gameObject);
		}
	}
}
