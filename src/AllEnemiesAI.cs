/*
 * Moves one enemy through a fixed route each frame, picked by three role flags. Tower enemies run
 * in, climb a ladder, walk to a post and fire. Ground enemies run in, then switch between two
 * firing spots on 5-second timers. Heli enemies run to a drop point, drop, move to a landing spot
 * and then switch spots like ground enemies. Every move turns the model toward a point around its
 * vertical axis only and pushes the Rigidbody with MovePosition. Firing starts a repeating
 * half-second raycast toward the main camera that damages the player on a hit.
 */
using UnityEngine;

public class AllEnemiesAI : MonoBehaviour
{
	/// <summary>
	/// Each phase moves toward one of these points until the model is within the matching distance
	/// field.
	/// </summary>
	public Transform runPoint;
	public Transform stairPoint;
	public Transform walkPoint;
	public Transform jumpPoint;
	public Transform afterjumpPoint;
	public Transform EnemyChangePosPoint;

	public Transform target;
	public Transform model;
	public GameObject muzzelFlash;
	public GameObject muzzelFlashPosition;

	float tempspeed;
	public float localSpeed = 9;
	private float damage = 0.5f;
	/// <summary>
	/// Arrival radii: runDist for runPoint and for the ground enemy's EnemyChangePosPoint,
	/// stairDist for stairPoint, and moveDist for walkPoint, afterjumpPoint and the heli change
	/// spot.
	/// </summary>
	public float runDist = 5;
	public float stairDist = 5;
	public float moveDist = 5;
	public float fireRate = 0.3f;
	bool isAttackAnimationStart;

	/// <summary>
	/// Set once climbing starts, so a tower enemy never goes back to running even if it drifts away
	/// from runPoint.
	/// </summary>
	bool moveStair;
	/// <summary>
	/// Once true, the run and walk branches are skipped. Only changegroundenemypos2 and
	/// changeHeliEnemyPos2 clear it.
	/// </summary>
	bool attack;

	/// <summary>
	/// jump turns true 0.1 s after the drop begins. finishjump then locks the heli enemy into its
	/// after-drop phase.
	/// </summary>
	bool jump = false;
	bool finishjump = false;
	public float jumpDist;
	float nextFire = 0;
	float timeout = 3;
	LayerMask searchMask = 0;
	Transform myTransform;
	public Transform objectWithAnims;
	public FPSPlayer fpsplayer;

	/// <summary>
	/// Update checks these in the order tower, ground, heli. The first true one wins, and with none
	/// set the enemy does nothing.
	/// </summary>
	public bool isTowerEnemy;
	public bool isGroundEnemy;
	public bool isHeliEnemy;

	public bool isClimbEnemy;
	void Start()
	{
		tempspeed = localSpeed;

		// Finds the player by tag on every start, replacing any value set in the inspector. The
		// object must carry an FPSPlayer for damage to land.
		fpsplayer = GameObject.FindGameObjectWithTag("Player").GetComponent<FPSPlayer>();
	}

	void OnEnable()
	{
		myTransform = transform;
		timeout = 3;
		searchMask = 525312;

		if (objectWithAnims == null)
			objectWithAnims = transform;

		// Every clip loops by default except Fire_standing, which plays once per CrossFade. Each
		// clip name used here must exist on the Animation component.
		objectWithAnims.GetComponent<Animation>().wrapMode = WrapMode.Loop;
		objectWithAnims.GetComponent<Animation>()["Fire_standing"].wrapMode = WrapMode.Once;
		objectWithAnims.GetComponent<Animation>()["IDLE"].layer = -1;
		objectWithAnims.GetComponent<Animation>()["Walking"].layer = -1;
		objectWithAnims.GetComponent<Animation>()["Climbing_ladder_up"].layer = -1;
		objectWithAnims.GetComponent<Animation>().Stop ();

	}



	/// <summary>
	/// The check flags stop a new 5-second Invoke from being queued on every frame; the callbacks
	/// clear them when they fire.
	/// </summary>
	bool isGroundEnemyChangePos;
	bool checkGroundEnemyGoToAttackPos1;
	bool checkGroundEnemyGoToAttackPos2;
	bool isHeliEnemyChangePos;
	bool checkHeliEnemyGoToAttackPos1;
	bool checkHeliEnemyGoToAttackPos2;
	bool isHeliEnemyLanded;
	public bool isMenuEnemies;
	float nextFireRateSound;
	public AudioClip EnemyFireSound;
	private float fireRateSound = 0.5f;
	public bool isShipHeliEnemy;
	public bool isShipHeliEnemylv4;
	public float JumpAmount;

	public float lvjumpamount;
	void Update()
	{
		if (isTowerEnemy)
		{
			if (Vector3.Distance(model.position, runPoint.position) > runDist && !moveStair)
			{
				EnemyRun();
			}
			else if (Vector3.Distance(model.position, stairPoint.position) > stairDist)
			{
				EnemyClimbOnTower();
				isClimbEnemy=true;
			}
			else
			{
				isClimbEnemy=false;
				// IDLE stays visible while slow walking, since EnemySlowWalk sets no clip.
				// EnemyAttack's Fire_standing replaces it in the same frame.
				objectWithAnims.GetComponent<Animation>().CrossFade("IDLE");
				if (Vector3.Distance(model.position, walkPoint.position) > moveDist && !attack)
				{
					EnemySlowWalk();
				}
				else
				{
					EnemyAttack();
				}
			}
		} 
		else if (isGroundEnemy)
		{
			// After changegroundenemypos2 clears attack, an enemy far from runPoint runs back to
			// it. This gives the loop: fire 5 s, move to EnemyChangePosPoint, fire 5 s, return.
			if (Vector3.Distance(model.position, runPoint.position) > runDist && !attack)
			{
				EnemyRun();
				muzzelFlash.SetActive(false);
			} else if (!isGroundEnemyChangePos)
			{
				EnemyAttack();

				if (!checkGroundEnemyGoToAttackPos1)
				{
					Invoke ("changegroundenemypos1",5);
					checkGroundEnemyGoToAttackPos1 = true;
				}

			} else if(Vector3.Distance(model.position, EnemyChangePosPoint.position) > runDist)
			{
				enemyRunToChangePos();
				muzzelFlash.SetActive(false);
			}
			else
			{
				EnemyAttack();
				if (!checkGroundEnemyGoToAttackPos2)
				{
					Invoke ("changegroundenemypos2",5);
					checkGroundEnemyGoToAttackPos2 = true;
				}
			}
		} 
		else if (isHeliEnemy)
		{
			// Detached from its parent every frame, so it moves in world space apart from whatever
			// carried it.
			transform.parent = null;
			if (Vector3.Distance(model.position, jumpPoint.position) > jumpDist && !jump)
			{
				EnemyRun();
			}
			else if (Vector3.Distance(model.position, jumpPoint.position) <= jumpDist && !jump && !finishjump )
			{
				// Until the 0.1 s timer sets jump, this branch runs on every frame, so the drop
				// step and the Invoke repeat for several frames.
				if (!jump)
				{
					EnemyJump();
					Invoke ("enemyjumpfinish", 0.1f);
					if(!isShipHeliEnemy)
					{
					model.localScale = new Vector3 (2, 2, 2);
					}
					// Checked second, so 0.11 wins when both scale branches apply.
					if(isShipHeliEnemylv4)
					{
						model.localScale = new Vector3 (0.11f, 0.11f, 0.11f);
					}
				}
			}
			else
			{
				finishjump = true;
					
				if (Vector3.Distance(model.position, afterjumpPoint.position) > moveDist && !attack)
				{
					EnemyRunAfterJump();
					muzzelFlash.SetActive(false);
				}
				else
				{
					// Landing is locked in here; from then on EnemyRunAfterJump moves on a level
					// path.
					isHeliEnemyLanded = true;

					if (!isHeliEnemyChangePos)
					{

						EnemyAttack();
						if (!checkHeliEnemyGoToAttackPos1)
						{
							Invoke ("changeHeliEnemyPos1",5);
							checkHeliEnemyGoToAttackPos1 = true;
						}

					} 
					else if(Vector3.Distance(model.position, EnemyChangePosPoint.position) > moveDist)
					{
						enemyRunToChangePos();
						muzzelFlash.SetActive(false);
					}
					else
					{
						EnemyAttack();
						if (!checkHeliEnemyGoToAttackPos2)
						{
							Invoke ("changeHeliEnemyPos2",5);
							checkHeliEnemyGoToAttackPos2 = true;
						}
					}
						
				}
			}
		}
	}



	void enemyjumpfinish()
	{
		jump = true;
	}
	void EnemyIdle()
	{
		// Slerp by deltaTime*5 closes part of the remaining angle each frame, about 8% at 60 fps
		// (0.0167*5). The euler reset then drops pitch and roll.
		model.rotation = Quaternion.Slerp (model.rotation, Quaternion.LookRotation (target.position - model.position), Time.deltaTime * 5f);
		model.eulerAngles = new Vector3 (0, model.eulerAngles.y, 0);
		objectWithAnims.GetComponent<Animation>().CrossFade("IDLE");
	}

	void changegroundenemypos1()
	{
		isGroundEnemyChangePos = true;
		checkGroundEnemyGoToAttackPos1 = false;
	}
	void changegroundenemypos2()
	{
		attack = false;
		isGroundEnemyChangePos = false;

		checkGroundEnemyGoToAttackPos2 = false;
	}
	void changeHeliEnemyPos1()
	{
		isHeliEnemyChangePos = true;
		checkHeliEnemyGoToAttackPos1 = false;
	}
	void changeHeliEnemyPos2()
	{
		attack = false;
		isHeliEnemyChangePos = false;
		checkHeliEnemyGoToAttackPos2 = false;
	}
	void enemyRunToChangePos()
	{
		model.rotation = Quaternion.Slerp (model.rotation, Quaternion.LookRotation (EnemyChangePosPoint .position - model.position), Time.deltaTime * 9f);
		model.eulerAngles = new Vector3 (0, model.eulerAngles.y, 0);
		// TransformDirection turns the local forward speed into world space. At localSpeed 9 and a
		// 0.02 s frame, the body moves 0.18 units.
		Vector3 velocity = model.TransformDirection (0, 0, localSpeed);	
		objectWithAnims.GetComponent<Animation>().CrossFade("Walking");
		GetComponent<Rigidbody> ().MovePosition(GetComponent<Rigidbody> ().position + velocity * Time.deltaTime);
	}
	void EnemyRunAfterJump()
	{
		model.rotation = Quaternion.Slerp (model.rotation, Quaternion.LookRotation (afterjumpPoint.position - model.position), Time.deltaTime * 9f);
		model.eulerAngles = new Vector3 (0, model.eulerAngles.y, 0);
		Vector3 velocity;



		// Before landing, the heli enemy also sinks: menu enemies at 1.2 units/s, other non-ship
		// enemies at 1, and ship enemies at lvjumpamount.
		if (!isHeliEnemyLanded)
		{
			if(isMenuEnemies)
			{
				velocity = model.TransformDirection (0, -1.2f, localSpeed);	
			}
			else
			{
				if(!isShipHeliEnemy)
				{
					velocity = model.TransformDirection (0, -1, localSpeed);		
				}
				else
				{
					if(!isShipHeliEnemy && !isShipHeliEnemylv4)
					{
						velocity = model.TransformDirection (0, 0, localSpeed);			
					}
					else
					{
						velocity = model.TransformDirection (0, lvjumpamount, localSpeed);	
					}
				}
			}	
		}
		else
		{
			velocity = model.TransformDirection (0, 0, localSpeed);		
		}
		objectWithAnims.GetComponent<Animation>().CrossFade("walk");
		GetComponent<Rigidbody> ().MovePosition(GetComponent<Rigidbody> ().position + velocity * Time.deltaTime);
	}
	void EnemyAttack()
	{
		// Menu enemies only face the target with the IDLE clip and never start the raycast loop.
		attack = true;
		if(!isMenuEnemies)
		Attack();
		else
			EnemyIdle ();
	}
	void EnemyJump()
	{
		// Freezing X/Z position and rotation leaves only vertical motion. Non-ship enemies drop 5
		// units/s; ship enemies move JumpAmount units/s along the model's up axis.
		if(!isShipHeliEnemy)
		{
		Vector3 velocity = model.TransformDirection (0, -5, 0);
		GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotation;

		GetComponent<Rigidbody> ().MovePosition(GetComponent<Rigidbody> ().position + velocity * Time.deltaTime);
		}
		else
		{
			Vector3 velocity = model.TransformDirection (0, JumpAmount, 0);
			GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotation;
			GetComponent<Rigidbody> ().MovePosition(GetComponent<Rigidbody> ().position + velocity * Time.deltaTime);
		}
	}
	void EnemyRun()
	{
		model.rotation = Quaternion.Slerp (model.rotation, Quaternion.LookRotation (runPoint.position - model.position), Time.deltaTime * 9f);
		model.eulerAngles = new Vector3 (0, model.eulerAngles.y, 0);
		Vector3 velocity = model.TransformDirection (0, 0, localSpeed);	
		objectWithAnims.GetComponent<Animation>().CrossFade("Walking");
		GetComponent<Rigidbody> ().MovePosition(GetComponent<Rigidbody> ().position + velocity * Time.deltaTime);
	}
	void EnemyClimbOnTower()
	{
		moveStair = true;
		model.rotation = Quaternion.Slerp (model.rotation, Quaternion.LookRotation (stairPoint.position - model.position), Time.deltaTime * 9f);
		model.eulerAngles = new Vector3 (0, model.eulerAngles.y, 0);
		objectWithAnims.GetComponent<Animation>().CrossFade("Climbing_ladder_up");
		Vector3 velocity = model.TransformDirection (0, 1.5f, 0);
		// Climbs 1.5 units/s straight up with X/Z and rotation frozen. Nothing in this class lifts
		// these constraints.
		GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotation;
		GetComponent<Rigidbody> ().MovePosition(GetComponent<Rigidbody> ().position + velocity * Time.deltaTime);
	}
	void EnemySlowWalk()
	{
		model.rotation = Quaternion.Slerp (model.rotation, Quaternion.LookRotation (walkPoint.position - model.position), Time.deltaTime * 9f);
		model.eulerAngles = new Vector3 (0, model.eulerAngles.y, 0);
		// Moves at a fixed 5 units/s forward and 0.55 up, whatever localSpeed is.
		Vector3 velocity = model.TransformDirection (0, 0.55f, 5f);
		GetComponent<Rigidbody> ().MovePosition(GetComponent<Rigidbody> ().position + velocity * Time.deltaTime);
	}
	void Attack()
	{
		model.rotation = Quaternion.Slerp (model.rotation, Quaternion.LookRotation (target.position - model.position), Time.deltaTime * 5f);
		model.eulerAngles = new Vector3 (0, model.eulerAngles.y, 0);
		objectWithAnims.GetComponent<Animation>().CrossFade("Fire_standing");

		// The flash turns on at most once per fireRate; the run branches in Update turn it off.
		if(Time.time>nextFire)
		{
			muzzelFlash.SetActive(true);
			nextFire = Time.time + fireRate;
		}
		// The raycast loop starts at once and repeats every 0.5 s. The flag keeps it from being
		// started twice. Nothing in this class cancels it, so it keeps going after the enemy moves
		// again.
		if(!isAttackAnimationStart){
			InvokeRepeating ("EnemyRaycasting",0,0.5f);
			isAttackAnimationStart=true;
	}
	}
	void EnemyRaycasting()
	{
		// Aims from the muzzle at the main camera. Only a first hit on a collider tagged Player
		// deals damage, so anything in between blocks the shot.
		Vector3 direction = Camera.main.transform.position  - muzzelFlashPosition.transform.position;
		RaycastHit hit;

		if (Physics.Raycast(muzzelFlashPosition.transform.position, direction, out hit)) 
		{
			Debug.DrawLine (muzzelFlashPosition.transform.position, hit.point, Color.red);
			if (hit.collider.tag == "Player")
			{
				fpsplayer.ApplyDamage (0.3f);
				if (Time.time > nextFireRateSound)
				{
					// The shot sound is played only when the saved sound setting is on (a missing
					// "SOUND" counts as on), and at most every 0.5 s.
					if (PlayerPrefs.GetInt ("SOUND", 1) == 1)
					{
						GetComponent<AudioSource> ().PlayOneShot (EnemyFireSound,1f);
					}
					nextFireRateSound = Time.time + fireRateSound;
				}
			}
		}
	}
}
