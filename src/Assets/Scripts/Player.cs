using UnityEngine;
using System.Collections;

using UnityEngine.UI;

using CodeStage.AntiCheat.ObscuredTypes;

using UnityEngine.Advertisements;


/// <summary>
/// Runner player covering jetpack physics, pickups, drone hits, the shield and rage coroutines, and
/// the coins, power-up and distance task bars.
/// </summary>
public class Player : MonoBehaviour
{
	[HideInInspector]
	public GameManager gameManager;

	public MainCamera mainCamera;

	public LevelManager levelManager;

	public Animator PlayerAnim;

	public Animation CompanionAnim;

	public Animation turbine_anim;

	public Animation magnet_anim;

	public bool dead;

	public int oldDist;

	private float playerX;

	public ObscuredInt pCoins = 0; //Coins Collected

	public ObscuredInt pDist = 0;

	public ObscuredBool gotHit;

	public AudioSource wake_up; //Play at Get Ready! on load Scene

	public Transform groundCheckTransform;   //Required for the position of the Ground Check Overlap Circle 

	public bool grounded;  //Whether the player is grounded or not

	public LayerMask groundCheckLayerMask;  //Required for defining the LayerMask of the Ground Checker

	public ParticleSystem jetpack;   //Reference to the Jetpack particle system

	public Rigidbody2D rigibody2D;  //Reference to the Rigidbody cmponent of the Player

	public Animator animator;  //Reference to the Animator Component of the Player

	public AudioSource coinCollectSound;  //Reference to the Audio Source component of the coin that the player has collected

	public AudioSource hit_by_laser;

	public AudioSource jetpackAudio;   //Reference to the Jetpack Audio Sudio Source component

	public AudioSource footstepsAudio;  //Reference to the Footsteps Audio Sudio Source component

	public AudioSource hitGround;

	public AudioSource power_up_on;

	public AudioSource power_up;

	public AudioSource alarm;

	public AudioSource being_catched;

	public AudioSource shield;

	public AudioSource coinX;

	public ObscuredFloat restart_engine = 2.0f;

	public ObscuredFloat forwardMovementSpeed = 7.0f; //It is the horizontal speed of the Main Player

	public ObscuredFloat jetpackForce = 75.0f;

	public ObscuredBool rage = false;

	public ObscuredBool hitOnce = false;

	public ObscuredBool powerInAction = false;

	public LineRenderer sheeld; // Shows a radius around the player

	private int segments = 25; // How round the radius should look, with higher number being more round

	public float xradius = 3; // X size of the radius

	public float yradius = 3; // Y size of the radius

	public ObscuredBool sheeldOn = false;

	public bool sheeldAnimOn = true;

	public LineRenderer roket;

	public ObscuredBool roketOn = false;

	public bool roketAnimOn = true;


	public GameObject lightPos;

	public Transform lights;

	public ObscuredBool kill_once = false; //It prothects the player from stupid corutine restarting

	public Transform trPlayer; //References the main character's  position trasform component

	public Transform ground; //References the ground position trasform component

	public CircleCollider2D playerCllider; //References the main character's collider

	public GameObject explosion; //References the explosion when the player hists the drone

	public GameObject smoke;

	public SpriteRenderer sheeld_pic;   //References the sheeldPic SPriteRender

	public Collider2D sheeld_collider;

	public Collider2D flame_collider;

	public Animation got_coin_anim;

	public Animation got_pu_anim;

	public RectTransform coins_bar;     //References the Coins Bar RectTransform componemt 

	public RectTransform pu_bar;     //References the Power Up Bar RectTransform componemt 

	public RectTransform dist_bar;     //References the Distance Bar RectTransform componemt 

	public RectTransform coins_fill;     //References the Coins Bar RectTransform componemt 

	public RectTransform pu_fill;     //References the Power Up Bar RectTransform componemt 

	public RectTransform dist_fill;     //References the Distance Bar RectTransform componemt 

	public ObscuredInt powerUp_count = 0;

	public float coins_bar_height;

	public float coins_bar_width;

	public float pu_bar_height;

	public float pu_bar_width;

	public float dist_bar_height;

	public float dist_bar_width;

	public float coins_bar_range;

	public float pu_bar_range;

	public float dist_bar_range;

	public float coins_bar_dif;

	public float pu_bar_dif;

	public float dist_bar_dif;

	public bool overcheck_fix;

	public Animation get_ready_nt_anim;

	public Animation amazing_nt_anim;

	public Animation hit_nt_anim;

	public Animation power_up_nt_anim;

	public Animation recycled_nt_anim;

	public GameObject win_light;

	void Start()
	{
		// The shield and rocket lines draw in the Player sorting layer at order -3, so they sit
		// behind sprites with higher orders in that layer.
		sheeld.sortingLayerName = "Player";
		sheeld.sortingOrder = -3;

		roket.sortingLayerName = "Player";
		roket.sortingOrder = -3;

		// A closed ring needs one point more than the segment count, so 25 segments take 26
		// points.
		sheeld.positionCount = segments + 1;

		SheeldGen ();

		PrepareBarAnim ();
	}

	/// <summary>
	/// Stopping by name only affects coroutines started with the string overload. RestartEngine,
	/// RageOn and RageOff are all started that way in this class.
	/// </summary>
	public void StopPlayerCR()
	{
		StopCoroutine ("RestartEngine");

		StopCoroutine ("RageOn");

		StopCoroutine ("RageOff");
	}

	public void WinLightStore()
	{
		StartCoroutine (WinLightStoreCR ());
	}

	/// <summary>
	/// The win light stays on for 3.5 s. The store variant restores end-level play afterwards,
	/// while the run variant does not restore the music.
	/// </summary>
	IEnumerator WinLightStoreCR()
	{
		mainCamera.EndLevelOffPlay ();
		win_light.SetActive (true);
		yield return new WaitForSeconds (3.5f);
		win_light.SetActive (false);
		mainCamera.EndLevelOnPlay ();
	}

	public void WinLightRun()
	{
		StartCoroutine (WinLightRunCR ());
	}

	IEnumerator WinLightRunCR()
	{
		mainCamera.MusicOffPlay ();
		win_light.SetActive (true);
		yield return new WaitForSeconds (3.5f);
		win_light.SetActive (false);
	}



	public void StopAllAudio()
	{
		coinCollectSound.volume = 0.0f;
		hit_by_laser.volume = 0.0f;
		jetpackAudio.volume = 0.0f;
		footstepsAudio.volume = 0.0f;
		hitGround.volume = 0.0f;
		power_up_on.volume = 0.0f;
		power_up.volume = 0.0f;
		alarm.volume = 0.0f;
		being_catched.volume = 0.0f;
		shield.volume = 0.0f;
		coinX.volume = 0.0f;
	}

	public void StartAllAudio()
	{
		coinCollectSound.volume = 1.0f;
		hit_by_laser.volume = 1.0f;
		jetpackAudio.volume = 1.0f;
		footstepsAudio.volume = 1.0f;
		hitGround.volume = 1.0f;
		power_up_on.volume = 1.0f;
		power_up.volume = 1.0f;
		alarm.volume = 1.0f;
		being_catched.volume = 1.0f;
		shield.volume = 1.0f;
		coinX.volume = 1.0f;
	}

	/// <summary>
	/// Sets each bar to empty. The range is width minus height, so a bar 300 wide and 40 high can
	/// grow 260 units. An offsetMax of -range leaves only a stub as wide as the bar's height.
	/// </summary>
	public void PrepareBarAnim()
	{
		gameManager.coinsLabel.text = pCoins + "|" + levelManager.coins_task.ToString();

		gameManager.puLabel.text = powerUp_count + "|" + levelManager.pu_task.ToString();

		gameManager.distLabel.text = pDist + "|" + levelManager.dist_task.ToString();

		coins_bar_height = coins_bar.rect.height;

		coins_bar_width = coins_bar.rect.width;

		pu_bar_height = pu_bar.rect.height;

		pu_bar_width = pu_bar.rect.width;

		dist_bar_height = dist_bar.rect.height;

		dist_bar_width = dist_bar.rect.width;

		coins_bar_range = coins_bar_width - coins_bar_height;

		pu_bar_range = pu_bar_width - pu_bar_height;

		dist_bar_range = dist_bar_width - dist_bar_height;

		coins_fill.offsetMax = new Vector2(-coins_bar_range, 0);

		pu_fill.offsetMax = new Vector2(-pu_bar_range, 0);

		dist_fill.offsetMax = new Vector2(-dist_bar_range, 0);
	}




	//*****************SHEELD************************

	public void SheeldGen()
	{
		// Starts at 20 degrees and steps 360/25 = 14.4 degrees. The 26th point lands at 380
		// degrees, on top of the first, which closes the ring.
		float y;
		float z = 0f;
		float angle = 20f;
		float x=0;
		for (int i = 0; i < (segments + 1); i++)
		{
			x = Mathf.Sin(Mathf.Deg2Rad * angle) * xradius;
			y = Mathf.Cos(Mathf.Deg2Rad * angle) * yradius;

			sheeld.SetPosition(i, new Vector3(x, y, z));
			angle += (360f / segments);
		}
	}

	public void SheeldAnim()
	{
		StartCoroutine ("SheeldAnimCR");
	}

	public void SheeldAnimStop()
	{
		StopCoroutine ("SheeldAnimCR");
	}

	/// <summary>
	/// One pulse takes 6 × 0.07 = 0.42 s. sheeldOn is checked only between pulses, so clearing it
	/// lets the current pulse finish unless SheeldAnimStop is also called.
	/// </summary>
	IEnumerator SheeldAnimCR()
	{
		while (sheeldOn) 
		{
			yield return new WaitForSeconds(0.07f);
			sheeld.startWidth = 0.9f;
			sheeld.endWidth = 0.9f;
			yield return new WaitForSeconds(0.07f);
			sheeld.startWidth = 0.8f;
			sheeld.endWidth = 0.8f;
			sheeld.SetColors (Color.white, Color.white);
			yield return new WaitForSeconds(0.07f);
			sheeld.startWidth = 0.7f;
			sheeld.endWidth = 0.7f;
			yield return new WaitForSeconds(0.07f);
			sheeld.startWidth = 0.6f;
			sheeld.endWidth = 0.6f;
			sheeld.SetColors (Color.blue, Color.blue);
			yield return new WaitForSeconds(0.07f);
			sheeld.startWidth = 0.7f;
			sheeld.endWidth = 0.7f;
			yield return new WaitForSeconds(0.07f);
			sheeld.startWidth = 0.8f;
			sheeld.endWidth = 0.8f;
			sheeld.SetColors (Color.green, Color.green);
		}
	}


	//*****************ROKET************************

	public void RoketAnim()
	{
		StartCoroutine ("RoketAnimCR");
	}

	public void RoketAnimStop()
	{
		StopCoroutine ("RoketAnimCR");
	}

	/// <summary>
	/// Pulses the rocket beam width in the same 0.42 s cycle as the shield.
	/// </summary>
	IEnumerator RoketAnimCR()
	{

		while (roketOn) 
		{
			yield return new WaitForSeconds(0.07f);
			roket.startWidth = 2.3f;
			roket.endWidth = 2.3f;
			yield return new WaitForSeconds(0.07f);
			roket.startWidth = 2.2f;
			roket.endWidth = 2.2f;
			yield return new WaitForSeconds(0.07f);
			roket.startWidth = 2.1f;
			roket.endWidth = 2.1f;
			yield return new WaitForSeconds(0.07f);
			roket.startWidth = 2.0f;
			roket.endWidth = 2.0f;
			yield return new WaitForSeconds(0.07f);
			roket.startWidth = 2.1f;
			roket.endWidth = 2.1f;
			yield return new WaitForSeconds(0.07f);
			roket.startWidth = 2.2f;
			roket.endWidth = 2.2f;
		}
	}

	void UpdateRoket()
	{
		// The beam runs 35 units behind the lights point along x, at the same height.
		Vector3 position = new Vector3 (lights.position.x -35f, lights.position.y, lights.position.z);

		roket.SetPosition (0, lights.position);

		roket.SetPosition (1, position);
	}



	//**********************************************







	public void UpdateUI()
	{
		// The fill offset shrinks as progress grows. With a range of 260, 10 of 40 coins gives 260
		// − 65 = 195.
		coins_bar_dif = coins_bar_range - coins_bar_range  * pCoins / levelManager.coins_task;

		coins_fill.offsetMax = new Vector2( -coins_bar_dif, 0);

		gameManager.coinsLabel.text = pCoins + "|" + levelManager.coins_task.ToString();

		//for shiled points value

		pu_bar_dif = pu_bar_range - pu_bar_range  * powerUp_count / levelManager.pu_task;

		pu_fill.offsetMax = new Vector2( -pu_bar_dif, 0);

		gameManager.puLabel.text = powerUp_count + "|" + levelManager.pu_task.ToString();



		dist_bar_dif = dist_bar_range - dist_bar_range  * pDist / levelManager.dist_task;

		dist_fill.offsetMax = new Vector2( -dist_bar_dif, 0);

		gameManager.distLabel.text = pDist + "|" + levelManager.dist_task.ToString();
	}




	/// <summary>
	/// The drone hit bonus is 10 coins. The sound plays every time, with no isPlaying check.
	/// </summary>
	public void HitDroneReward()
	{
		pCoins = pCoins + 10; //Add value to a collected coins

		coinX.Play ();

		gameManager.coinsLabel.text = pCoins + "|" + levelManager.coins_task.ToString();

		// The bar is redrawn while coins are at or under the task, and also past the task until
		// the first overshoot pins it full. After that, overcheck_fix stops further redraws.
		if (pCoins < levelManager.coins_task || pCoins == levelManager.coins_task || overcheck_fix == false) {

			coins_bar_dif = coins_bar_range - coins_bar_range * pCoins / levelManager.coins_task;

			// Zero or below means the task is met or passed, so the fill is clamped to full.
			if (coins_bar_dif > 0) {
				
				coins_fill.offsetMax = new Vector2 (-coins_bar_dif, 0);
			} 
			else 
			{
				coins_fill.offsetMax = new Vector2 (0, 0);

				overcheck_fix = true;
			}
		}

		got_coin_anim.Play ();
	}





	void CollectCoin(Collider2D coinCollider)
	{

		pCoins++; //Add value to a collected coins

		Destroy(coinCollider.gameObject);

		if (!coinCollectSound.isPlaying) //Play coin collecting clip
		{
			coinCollectSound.Play();
		}

		gameManager.coinsLabel.text = pCoins + "|" + levelManager.coins_task.ToString();

		if (pCoins < levelManager.coins_task || pCoins == levelManager.coins_task || overcheck_fix == false) {

			coins_bar_dif = coins_bar_range - coins_bar_range * pCoins / levelManager.coins_task;

			if (coins_bar_dif > 0) {

				coins_fill.offsetMax = new Vector2 (-coins_bar_dif, 0);
			} 
			else 
			{
				coins_fill.offsetMax = new Vector2 (0, 0);

				overcheck_fix = true;
			}
		}
			
		if (!got_coin_anim.isPlaying) //Play coin collecting clip
		{
			got_coin_anim.Play ();
		}

	}


	void CollectCoinBig(Collider2D coinBigCollider)
	{

		// A big coin counts as 24 coins.
		pCoins = pCoins + 24; //Add value to a collected coins

		Destroy(coinBigCollider.gameObject);

		if (!coinX.isPlaying)
		{
			coinX.Play ();
		}

		gameManager.coinsLabel.text = pCoins + "|" + levelManager.coins_task.ToString();

		if (pCoins < levelManager.coins_task || pCoins == levelManager.coins_task || overcheck_fix == false) {

			coins_bar_dif = coins_bar_range - coins_bar_range * pCoins / levelManager.coins_task;

			if (coins_bar_dif > 0) {

				coins_fill.offsetMax = new Vector2 (-coins_bar_dif, 0);
			} 
			else 
			{
				coins_fill.offsetMax = new Vector2 (0, 0);

				overcheck_fix = true;
			}
		}

		if (!got_coin_anim.isPlaying) //Play coin collecting clip
		{
			got_coin_anim.Play ();
		}
	}

	/// <summary>
	/// Rage starts only when no power is running and the player is not recovering from a hit.
	/// Otherwise the pickup still counts toward the task, but the object is only deactivated, not
	/// destroyed.
	/// </summary>
	void Rage(Collider2D rageCollider)
	{
		if (!powerInAction && !gotHit) 
		{
			powerUp_count = powerUp_count + 1;

			Destroy (rageCollider.gameObject); //Destroy the power-up after it had been collected

			StartCoroutine ("RageOn");

			coinCollectSound.Play(); //Play coin collecting clip

			gameManager.puLabel.text = powerUp_count + "|" + levelManager.pu_task.ToString();

			// The power-up bar has no overshoot flag. Past the task it simply stops updating.
			if (powerUp_count < levelManager.pu_task || powerUp_count == levelManager.pu_task)
			{ 
				pu_bar_dif = pu_bar_range - pu_bar_range  * powerUp_count / levelManager.pu_task;

				if (pu_bar_dif > 0)
				{

					pu_fill.offsetMax = new Vector2( -pu_bar_dif, 0);
				} 
				else 
				{ 
					pu_fill.offsetMax = new Vector2( 0, 0);
				}
			}
				 
			got_pu_anim.Play ();


			if (gameManager.learn_once_help) 
			{
				gameManager.UpdateLevelCheck ();
			}

			// The notice is skipped while another announcement is playing.
			if (!gameManager.announcement_in_action && gameManager.learn_once_help) 
			{
				power_up_nt_anim.Play ();
			}
		}
		else 
		{
			coinCollectSound.Play(); //Play coin collecting clip

			rageCollider.gameObject.SetActive(false);

			powerUp_count = powerUp_count + 1;

			gameManager.puLabel.text = powerUp_count + "|" + levelManager.pu_task.ToString();

			if (powerUp_count < levelManager.pu_task || powerUp_count == levelManager.pu_task)
			{ 
				pu_bar_dif = pu_bar_range - pu_bar_range  * powerUp_count / levelManager.pu_task;

				if (pu_bar_dif > 0)
				{

					pu_fill.offsetMax = new Vector2( -pu_bar_dif, 0);
				} 
				else 
				{ 
					pu_fill.offsetMax = new Vector2( 0, 0);
				}
			}

			got_pu_anim.Play ();


			if (gameManager.learn_once_help) 
			{
				gameManager.UpdateLevelCheck ();
			}
		}
	}



	void Dead(Collider2D RobotRecyclerCollider)
	{

		// kill_once keeps repeated recycler contacts from replaying the death sequence and calling
		// EndLevelLose again.
		if (!kill_once) 
		{
			explosion.SetActive (true);
			smoke.SetActive(true);
			animator.SetBool ("dead", true); //Set the animator component -> condition -> bool -> dead variable to true

			animator.SetBool ("recycled", true); 

			being_catched.Play ();

			dead = true;

			kill_once = true;

			gameManager.EndLevelLose ();

			rigibody2D.drag = 0f;

			recycled_nt_anim.Play ();
		}
	}



	void OnTriggerEnter2D(Collider2D collider) //It is called when the player is going through the colliders. Used for the coinc collection detection 
	{
		// Pickups and hits are ignored once stop_run_result is set.
		if (!gameManager.stop_run_result) 
		{
			if (collider.gameObject.CompareTag ("Coins")) 
			{
				CollectCoin (collider);
			}
				
			if (collider.gameObject.CompareTag ("CoinsBig")) 
			{
				CollectCoinBig (collider);
			}

			if (collider.gameObject.CompareTag ("Rage")) 
			{
				Rage (collider);
			}

			if (collider.gameObject.CompareTag ("RobotRecycler")) 
			{
				Dead (collider);
			}

			if (collider.gameObject.CompareTag ("Drone")) 
			{

				HitByLaser (collider);
			}
		}
	}



	/// <summary>
	/// Hit recovery runs in stages. First 1 s of explosion, then the engine is off for
	/// restart_engine seconds (2 by default). The animation resets after a further 1 s and the
	/// shield comes up. After another restart_engine the shield blinks in 0.3 s steps. The default
	/// total is about 8.7 s.
	/// </summary>
	IEnumerator RestartEngine()
	{
		explosion.SetActive (true);

		smoke.SetActive (true);

		mainCamera.engine_restart = true;

		yield return new WaitForSeconds (1.0f);

		mainCamera.engine_restart = false;

		footstepsAudio.enabled = false;

		jetpackAudio.enabled = false;

		jetpack.emissionRate = 0;

		mainCamera.engine_restart = true;

		yield return new WaitForSeconds (restart_engine);

		animator.SetBool ("dead", false);

		yield return new WaitForSeconds (1.0f);

		sheeld.enabled = true;

		sheeld_pic.enabled = true;

		sheeld_collider.enabled = true;

		xradius = 3;

		yradius = 3;

		sheeldAnimOn = true;

		shield.Play ();

		sheeldOn = true;

		SheeldGen ();

		sheeld.enabled = true;

		SheeldAnim ();

		mainCamera.engine_restart = false;

		// Running resumes here, while the shield still covers the player.
		gameManager.GameStart = true;

		yield return new WaitForSeconds (restart_engine);

		explosion.SetActive (false);

		smoke.SetActive (false);

		sheeld_pic.enabled = false;

		sheeld.enabled = false;

		yield return new WaitForSeconds (0.3f);

		sheeld_pic.enabled = true;

		sheeld.enabled = true;

		yield return new WaitForSeconds (0.3f);

		sheeld_pic.enabled = false;

		sheeld.enabled = false;

		yield return new WaitForSeconds (0.3f);

		sheeld_pic.enabled = true;

		sheeld.enabled = true; 

		yield return new WaitForSeconds (0.3f);

		sheeld_pic.enabled = false;

		sheeld.enabled = false;

		yield return new WaitForSeconds (0.3f);

		sheeld_pic.enabled = true;

		sheeld.enabled = true;

		yield return new WaitForSeconds (0.3f);

		sheeld_pic.enabled = false;

		sheeld.enabled = false;

		yield return new WaitForSeconds (0.3f);

		sheeld_pic.enabled = true;

		sheeld.enabled = true;

		yield return new WaitForSeconds (0.3f);

		sheeld_pic.enabled = false; 

		sheeld_collider.enabled = false;

		shield.Stop ();

		// gotHit and hitOnce are cleared only when no power is active. If a power is active,
		// gotHit stays set and HitByLaser keeps ignoring drones.
		if (!powerInAction)
		{
			yield return new WaitForSeconds (0.3f);

			sheeld.enabled = false; //If the player doesn not collect the shield during the crucial moments of the Corutine it would not be destroyed

			gotHit = false;  //Continue function as usual

			hitOnce = false;
		}

		sheeldOn = false;

		SheeldAnimStop ();
	}

	/// <summary>
	/// On entry, rage sets gotHit and powerInAction, which blocks drone hits and further rage
	/// starts. If rage is already on, only PowerUp is called.
	/// </summary>
	IEnumerator RageOn()
	{
		if (rage) 
		{
			gameManager.PowerUp ();
		}

		if (!rage) 
		{
			gotHit = true;

			powerInAction = true;

			gameManager.companionOn ();

			animator.SetTrigger("rage");

			rage = true;

			yield return new WaitForSeconds (1.0f);

			CompanionAnim.Play ();

			gameManager.PowerUp ();
		}
	}

	/// <summary>
	/// Ends rage after a drone hit. The shield rises at once, the companion is removed after 1 s,
	/// and then the shield blinks out as in hit recovery.
	/// </summary>
	IEnumerator RageOff()
	{
		explosion.SetActive(true);

		xradius = 3;

		yradius = 3;

		sheeldAnimOn = true;

		shield.Play();

		sheeldOn = true;

		SheeldGen();

		sheeld.enabled = true;

		SheeldAnim();

		sheeld_pic.enabled = true;

		sheeld_collider.enabled = true;

		// rage is cleared immediately, so later drone contacts in this window fall to the non-rage
		// checks, which still need gotHit to be false.
		rage = false;

		mainCamera.engine_restart = true;

		yield return new WaitForSeconds (1.0f);

		mainCamera.engine_restart = false;

		gameManager.CompanionOff ();

		CompanionAnim.Stop ();

		yield return new WaitForSeconds (restart_engine);

		sheeld_pic.enabled = false;

		sheeld.enabled = false;

		yield return new WaitForSeconds (0.3f);

		sheeld_pic.enabled = true;

		sheeld.enabled = true;

		yield return new WaitForSeconds (0.3f);

		sheeld_pic.enabled = false;

		sheeld.enabled = false;

		yield return new WaitForSeconds (0.3f);

		sheeld_pic.enabled = true;

		sheeld.enabled = true;

		yield return new WaitForSeconds (0.3f);

		sheeld_pic.enabled = false;

		sheeld.enabled = false;

		yield return new WaitForSeconds (0.3f);

		sheeld_pic.enabled = true;

		sheeld.enabled = true;

		yield return new WaitForSeconds (0.3f);

		sheeld_pic.enabled = false;

		sheeld.enabled = false;

		yield return new WaitForSeconds (0.3f);

		sheeld_pic.enabled = true;

		sheeld.enabled = true;

		yield return new WaitForSeconds (0.3f);

		sheeld_pic.enabled = false; 

		sheeld_collider.enabled = false;

		shield.Stop ();

		SheeldAnimStop ();

		if (!powerInAction)
		{
			yield return new WaitForSeconds (0.3f);

			sheeld.enabled = false; //If the player doesn not collect the shield during the crucial moments of the Corutine it would not be destroyed

			gotHit = false;  //Continue function as usual

			hitOnce = false;
		}

		sheeldOn = false;

		explosion.SetActive(false);
	}

	/// <summary>
	/// Without rage, a hit stops the run and starts RestartEngine; with rage, the hit ends rage
	/// instead. Both branches set gotHit first, so the second check cannot also fire on the same
	/// call.
	/// </summary>
	void HitByLaser (Collider2D laserCollider)
	{
		if (!gotHit && !rage)
		{
			gameManager.GameStart = false;

			gotHit = true;

			hit_by_laser.Play ();

			animator.SetBool ("dead", true);

			StartCoroutine ("RestartEngine"); 

			jetpackAudio.enabled = false;

			rigibody2D.drag = 0f;

			if (!gameManager.announcement_in_action)
			{
				hit_nt_anim.Play ();
			}

		}

		if (!gotHit && rage)
		{
			gotHit = true;

			hit_by_laser.Play ();

			animator.SetTrigger("rage");

			StartCoroutine ("RageOff");


			if (!gameManager.announcement_in_action) 
			{
				hit_nt_anim.Play ();
			}
		}
	}

	public void UpdateBoost()
	{
		// Above y = 15 a downward force holds the player near the ceiling. It is -50 every step,
		// plus drag 2 while thrusting or an extra -70 when not.
		if (trPlayer.position.y > 15) 
		{
			rigibody2D.AddForce (new Vector2(0f, -50f));
		}



		if (Input.GetButton("Fire1"))
		{

			// At exactly y = 15 neither branch applies, so there is no thrust and drag stays
			// unchanged.
			if (trPlayer.position.y < 15)
			{
				rigibody2D.drag = 0f;

				rigibody2D.AddForce (new Vector2(0f, jetpackForce));
			}

			if (trPlayer.position.y > 15) 
			{
				rigibody2D.drag = 2f;
			}
		}
		else
		{
			rigibody2D.drag = 0f;

			if (trPlayer.position.y > 15) 
			{
				rigibody2D.AddForce (new Vector2(0f, -70f));
			}
		}
	}

	public void AdjustFootstepsAndJetpackSound(bool jetpackActive) //Called in each frame, it adjusts the sound accordingly the Jetpack and Footsteps audio sourc eto be played or not
	{
		footstepsAudio.enabled = (!dead && grounded); //Sets the FootstepsAudio to play when the GroundCheck Overlap Circle detects a collision

		jetpackAudio.enabled = (!dead && !grounded); //Sets the Audio Source to play when the Player pushes the mouse button and the GroundCheck Overlap Circle is not collider with a collieder marked as Ground 

		jetpackAudio.volume = (jetpackActive) ? 0.7f : 0.3f; //Sets the Audio Volume of the Jetpack Flame
	}

	void AdjustJetpack(bool jetpackActive) //Called in each frame, it adjusts the Jetpack when the player is Grounded or when a mouse button is pushed
	{

		flame_collider.enabled = jetpackActive; // Enables the Jetpack Flame Collider when sets the Jetpack Particle System value enableEmissiom and sets its emission rate

		jetpack.enableEmission = !grounded; //Sets the Jetpack Particle System value enableEmissiom

		jetpack.emissionRate = ((jetpackActive) ? 10 : 0);
	}

	void UpdateGroundedStatus() //Called in each frame, it sets the "grounded" condition to the Animator component 
	{
		// Grounded means a 2.4-unit circle at the ground transform overlaps the ground layer mask.
		grounded = Physics2D.OverlapCircle(ground.position, 2.4f, groundCheckLayerMask);

		animator.SetBool ("grounded", grounded);
	}

	public void StartUpdateDistanc()
	{
		// Distance text and bar refresh every 0.2 s, not every physics step.
		InvokeRepeating ("UpdateDistance", 0.2f, 0.2f);
	}

	public void StopUpdateDistanc()
	{
		CancelInvoke ("UpdateDistance");
	}

	public void UpdateDistance()
	{
		gameManager.distLabel.text = pDist + "|" + levelManager.dist_task.ToString();

		// Like the power-up bar, this bar has no overshoot flag and stops updating once the
		// distance passes the task.
		if (pDist < levelManager.dist_task || pDist == levelManager.dist_task) 
		{ 
			dist_bar_dif = dist_bar_range - dist_bar_range * pDist / levelManager.dist_task;

			if (dist_bar_dif > 0) 
			{ 
				dist_fill.offsetMax = new Vector2 (-dist_bar_dif, 0);
			} 
			else 
			{ 
				dist_fill.offsetMax = new Vector2 (0, 0);
			}
		}
	}

	void FixedUpdate() //Used for the ordinary physics calculations
	{
		if (!gameManager.stop_run_result && gameManager.GameStart) 
		{
			UpdateBoost();

			UpdateGroundedStatus(); //Gets the Information whether the player is grounded or not

			if(roketOn)
			{
				UpdateRoket();
			}

			bool jetpackActive = Input.GetButton("Fire1"); //If the Left mouse button is pushed the value of the jetpackActive will be true

			// Acc is called on every step that thrust is held while no boost is on, even when
			// dead.
			if (jetpackActive && !gameManager.BoostOn) 
			{
				gameManager.Acc ();
			}

			// Only the jetpack and its sound use this alive-filtered value.
			jetpackActive = jetpackActive && !dead; //Bolean expression that allows the jetpack to work only while the player is still alive

			AdjustJetpack(jetpackActive);  //Call the AdjustJepack function, it requires jetPackActivity to be true (Jetpack should work)

			AdjustFootstepsAndJetpackSound(jetpackActive);  //Call the function AdjustFootstepsAndJetpackActive it requires the value variable "jetPackActive" to be true (Jetpack should work)

			if (!dead) 
			{
				Vector2 newVelocity = rigibody2D.velocity; //Rigibody component 2D velocity component, it holds eтhe information about the physical speed of the player

				// Horizontal speed is 1.15 × forwardMovementSpeed, which is 8.05 at the default of
				// 7.
				newVelocity.x = forwardMovementSpeed * 1.15f; //Horizontal 2D vector component is requeired to make the player run 

				rigibody2D.velocity = newVelocity; //Sets the Horizontal 2D vector component to the rigibody2D.velocity component
			}

			//Ordinary distance calculating function, it cumultes the distance from the start of the game to the end
			playerX = trPlayer.position.x;

			// Distance is the player's world x position truncated to an int, so it counts from x =
			// 0, not from the spawn point.
			pDist = (int)playerX;
		}
	}
}
