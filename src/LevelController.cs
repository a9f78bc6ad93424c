/*
 * Drives the invaders game from the camera object. Awake and NextLevel lay out a 66-invader wave.
 * Each moveInterval, Update steps every Enemy-tagged object sideways, reverses and drops the
 * formation at the walls and fires random projectiles. Update also spawns UFOs on a random timer
 * and grants extra lives. Hasten shortens moveInterval on each hit, and GameOver clears the board,
 * saves the "SIhighScore" best and restarts at level 1.
 */
using System;
using System.Collections;
using System.Text;
using UnityEngine;

[Serializable]
public class LevelController : MonoBehaviour
{
	public Transform player;
	public Transform shield;
	public Transform UFO;
	public Transform[] invadersPrefab;
	public int score;
	/// <summary>
	/// Starts at 0 for the Awake wave. NextLevel raises it to at most 5 and uses it as a divisor.
	/// </summary>
	public int level = 0;
	public int lives = 3;
	/// <summary>
	/// Seconds between sideways steps. NextLevel sets it to 2.5 / level, and Hasten recomputes it
	/// from the number of invaders left.
	/// </summary>
	public float moveInterval = 2.5f;
	private float nextMoveTime;
	private float ufoInterval;
	private float nextUFO;
	public int moveDirection = 1;
	public TextMesh scoreText;
	public TextMesh livesText;
	public TextMesh highScoreText;
	public int nextExtraLife = 2500;
	private bool gameOver;
	public Rigidbody projectile;

	public virtual void Awake()
	{
		iPhoneSettings.screenOrientation = iPhoneScreenOrientation.Portrait;
		int i = 0;
		// Builds 6 rows of 11 invaders, 4 units apart, with each block of 11 indices forming one
		// row. For example, i = 23 lands at x = (23 - 22) * 4 = 4, y = 12. The top row uses prefab
		// 0, the next three rows use prefab 1 and the bottom two use prefab 2.
		while (i < 66)
		{
			if (i < 11)
			{
				Instantiate(invadersPrefab[0], new Vector3(i * 4, 20, 0), Quaternion.identity);
			}
			else
			{
				if (i < 22)
				{
					Instantiate(invadersPrefab[1], new Vector3((i - 11) * 4, 16, 0), Quaternion.identity);
				}
				else
				{
					if (i < 33)
					{
						Instantiate(invadersPrefab[1], new Vector3((i - 22) * 4, 12, 0), Quaternion.identity);
					}
					else
					{
						if (i < 44)
						{
							Instantiate(invadersPrefab[1], new Vector3((i - 33) * 4, 8, 0), Quaternion.identity);
						}
						else
						{
							if (i < 55)
							{
								Instantiate(invadersPrefab[2], new Vector3((i - 44) * 4, 4, 0), Quaternion.identity);
							}
							else
							{
								if (i < 66)
								{
									Instantiate(invadersPrefab[2], new Vector3((i - 55) * 4, 0, 0), Quaternion.identity);
								}
							}
						}
					}
				}
			}
			i++;
		}
		moveInterval = 2.5f;
		nextMoveTime = Time.time + moveInterval;
		// Range with int arguments excludes its upper bound, so the first UFO comes after 20 to 44
		// seconds and later ones after 5 to 29.
		ufoInterval = UnityEngine.Random.Range(5,30) + 15;
		nextUFO = Time.time + ufoInterval;
		Instantiate(shield, new Vector3(5, -25, 0), Quaternion.identity);
		Instantiate(shield, new Vector3(15, -25, 0), Quaternion.identity);
		Instantiate(shield, new Vector3(25, -25, 0), Quaternion.identity);
		Instantiate(shield, new Vector3(35, -25, 0), Quaternion.identity);
		highScoreText.text = PlayerPrefs.GetInt("SIhighScore").ToString();
		nextExtraLife = 2500;
	}

	// Update is called once per frame
	public virtual void Update()
	{
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			Application.LoadLevel("PongMenu");
		}
		if (Time.time > nextUFO)
		{
			// Left or right?
			int direction = UnityEngine.Random.Range(1,3);
			if (direction == 1)
			{
				Instantiate(UFO, new Vector3(0, 25, 0), Quaternion.identity);
			}
			else
			{
				Instantiate(UFO, new Vector3(60, 25, 0), Quaternion.identity);
			}
			ufoInterval = UnityEngine.Random.Range(5,30);
			nextUFO = Time.time + ufoInterval; 
		}
		if (Time.time > nextMoveTime)
		{
			// An empty Enemy list leaves invadersLeft false and starts the next level.
			bool stop = false;
			bool invadersLeft = false;
			if (!gameOver)
			{
				int i = 0;
				GameObject[] list = GameObject.FindGameObjectsWithTag("Enemy");
				int length = list.Length;
				while (i < length)
				{
					GameObject invader = list[i];
					Vector3 position = invader.transform.position;
					// Every invader is moved before the wall result is used, so the formation
					// steps past the wall once. The right column goes 48, 50, 52, trips stop at
					// 52, and the next step brings it back to 50.
					position.x = position.x + 2 * moveDirection;
					invader.transform.position = position;
					invadersLeft = true;
					// Stopped at wall
					float currentX = invader.transform.position.x;
					if (currentX > 50)
					{
						stop = true;
					}
					if (currentX < 0)
					{
						stop = true;
					}
					// Game over?
					float currentY = invader.transform.position.y;
					// A single invader below y -24 ends the game, but the loop still moves the
					// rest before GameOver runs at the end of this step.
					if (currentY < -24)
					{
						gameOver = true;
					}
					// Only 96 to 99 pass, so each invader fires with 4 in 100 odds per step.
					if (UnityEngine.Random.Range(0,100) > 95)
					{
						Rigidbody rigidBody = (Rigidbody)Instantiate(projectile, invader.transform.position - new Vector3(0,2,0), invader.transform.rotation);
						rigidBody.velocity = transform.TransformDirection(Vector3.down * 10);
					}
					i++;
				}
			}
			if (stop)
			{
				// The drop happens in moveDown after half an interval, so it lands between two
				// sideways steps.
				moveDirection = moveDirection * (-1);
				// stop for a moment
				StartCoroutine(moveDown());
			}
			if (!invadersLeft)
			{
				NextLevel();
			}
			// The next step is timed from now, so a slow frame delays the next step instead of
			// doubling up steps.
			nextMoveTime = Time.time + moveInterval;
			if (gameOver)
			{
				GameOver();
			}
		}
		scoreText.text = score.ToString();
		// Checked every frame, and each crossing grants one life: for example, a score of 2501
		// grants a life and moves the threshold to 5000.
		if (score > nextExtraLife)
		{
			nextExtraLife = nextExtraLife + 2500;
			lives++;
		}
		livesText.text = lives.ToString();
	}

	public virtual IEnumerator moveDown()
	{
		// The list is fetched after the wait, so invaders destroyed meanwhile are not moved.
		yield return new WaitForSeconds(moveInterval / 2);
		int i = 0;
		GameObject[] list = GameObject.FindGameObjectsWithTag("Enemy");
		int length = list.Length;
		while(i < length)
		{
			GameObject invader = list[i];
			// Move down closer to player
			Vector3 position = invader.transform.position;
			position.y = position.y - 4;
			invader.transform.position = position;
			i++;
		}
	}

	public virtual void GameOver()
	{
		int i = 0;
		GameObject[] list = GameObject.FindGameObjectsWithTag("Enemy");
		int length;
		for (length = list.Length; i < length; i++)
		{
			Destroy(list[i].transform.gameObject);
		}
		int j = 0;
		GameObject[] list2 = GameObject.FindGameObjectsWithTag("Shield");
		int length2;
		for (length2 = list2.Length; j < length2; j++)
		{
			Destroy(list2[j].transform.gameObject);
		}
		int k = 0;
		GameObject[] list3 = GameObject.FindGameObjectsWithTag("Missile");
		int length3;
		for (length3 = list3.Length; k < length3; k++)
		{
			Destroy(list3[k].transform.gameObject);
		}
		int l = 0;
		GameObject[] list4 = GameObject.FindGameObjectsWithTag("Bomb");
		int length4 = list4.Length;
		while (l < length4)
		{
			Destroy(list4[l].transform.gameObject);
			l++;
		}
		Destroy(GameObject.FindGameObjectWithTag("Player"));
		if (score > PlayerPrefs.GetInt("SIhighScore"))
		{
			PlayerPrefs.SetInt("SIhighScore", score);
		}
		print(new StringBuilder("Score:").Append(score).Append(" Highscore: ").Append(PlayerPrefs.GetInt("SIhighScore")).ToString());
		score = 0;
		// Level must be 0 before NextLevel runs, so that it becomes 1 and moveInterval restarts at
		// 2.5.
		level = 0;
		lives = 3;
		nextExtraLife = 2500;
		highScoreText.text = PlayerPrefs.GetInt("SIhighScore").ToString();
		NextLevel();
		StartCoroutine(NewPlayer());
		nextUFO = Time.time + ufoInterval;
		Instantiate(shield, new Vector3(5, -25, 0), Quaternion.identity);
		Instantiate(shield, new Vector3(15, -25, 0), Quaternion.identity);
		Instantiate(shield, new Vector3(25, -25, 0), Quaternion.identity);
		Instantiate(shield, new Vector3(35, -25, 0), Quaternion.identity);
		gameOver = false;
	}

	public virtual void NextLevel()
	{
		// The cap is 5. With downscale = level * 4, the bottom row starts at y -20 on level 5,
		// just above the -24 game-over line.
		if (level < 5)
		{
			level++;
		}
		moveInterval = 2.5f;
		// Level is at least 1 here, so the interval runs from 2.5 at level 1 down to 0.5 at level
		// 5.
		moveInterval = moveInterval / level;
		moveDirection = 1;
		int i = 0;
		while (i < 66)
		{
			int downscale;
			downscale = level * 4;
			if (i < 11)
			{
				Instantiate(invadersPrefab[0], new Vector3(i * 4, 20 - downscale, 0), Quaternion.identity);
			}
			else
			{
				if (i < 22)
				{
					Instantiate(invadersPrefab[1], new Vector3((i - 11) * 4, 16 - downscale, 0), Quaternion.identity);
				}
				else
				{
					if (i < 33)
					{
						Instantiate(invadersPrefab[1], new Vector3((i - 22) * 4, 12 - downscale, 0), Quaternion.identity);
					}
					else
					{
						if (i < 44)
						{
							Instantiate(invadersPrefab[1], new Vector3((i - 33) * 4, 8 - downscale, 0), Quaternion.identity);
						}
						else
						{
							if (i < 55)
							{
								Instantiate(invadersPrefab[2], new Vector3((i - 44) * 4, 4 - downscale, 0), Quaternion.identity);
							}
							else
							{
								if (i < 66)
								{
									Instantiate(invadersPrefab[2], new Vector3((i - 55) * 4, 0 - downscale, 0), Quaternion.identity);
								}
							}
						}
					}
				}
			}
			i++;
		}
		nextUFO = Time.time + ufoInterval;
		nextMoveTime = Time.time + moveInterval;
	}

	public virtual IEnumerator NewPlayer()
	{
		Destroy(GameObject.FindGameObjectWithTag("Player"));
		print(new StringBuilder("Lives: ").Append(lives).ToString());
		yield return new WaitForSeconds(1);
		Instantiate(player);
	}

	public virtual void Hasten()
	{
		float invaders = GameObject.FindGameObjectsWithTag("Enemy").Length;
		// The interval scales with the invaders remaining. At level 1 with 60 left it is (2.5 -
		// 0.2) * 60 / 60 = 2.3 s, and with 6 left it is 0.23 s.
		moveInterval = (2.5f - 0.2f * level) * invaders / 60;
	}
}
