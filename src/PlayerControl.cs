/*
 * Drives the selected runner. Once the run has started, each frame sets the rigidbody's forward
 * speed, steers it sideways from the held left or right buttons, and pulls it down harder when the
 * ground below is far away. An instance whose playerNum differs from the saved selection destroys
 * itself at start, so only the matching runner stays. Hitting an obstacle stops the run and later
 * shows the game-over panel. On level 0, timed coroutines freeze time and show a left prompt, then
 * a right prompt, until the matching move is made.
 */
using UnityEngine;
using System.Collections;

public class PlayerControl : MonoBehaviour {

	public float movementSpeed;

	float fallSpeed;

	Quaternion rot;
	public float rotationSpeed;
	Rigidbody rb;
	Animator charAnim;

	public bool clickLeft;
	public bool clickRight;

	public float playerSpeed;
	public float maxPlayerSpeed;
	float currentSpeed;
	float test;
	bool tutorialLevel;
	public float xValue;

	public bool haveDied;

	public int levelNum;
	public bool levelStart;

	public GameObject tutLeftObj;
	public GameObject tutRightObj;
	public GameObject gameOverPanel;
	public int playerNum;

	/// <summary>
	/// Shared by all runners and set by other scripts, such as the tutorial spawner. Forward motion
	/// waits until it is true.
	/// </summary>
	public static bool gameStarted;
	/// <summary>
	/// Set true at start; obstacle hits end the run only while it is true.
	/// </summary>
	public static bool die;
	public GameObject particleCoin;
	public GameObject trail;
	// Use this for initialization
	void Start () {
		die = true;
		rb = GetComponent<Rigidbody>();
		charAnim = GetComponent<Animator>();
		if(playerNum != PlayerPrefs.GetInt("PlayerNum"))
		{
			Destroy(this.gameObject);
		}
		else
		{
			gameObject.GetComponent<CapsuleCollider>().enabled = true;
		}

		if(levelNum == 0){
			tutorialLevel = true;
			StartCoroutine("levelTutLeft");
		}
	}

	
	// Update is called once per frame
	void Update () {
		
		if(!haveDied && gameStarted)
		{
			rb.velocity = new Vector3(rb.velocity.x, rb.velocity.y, movementSpeed);
		}

		RaycastHit hit;
		// The distance to the ground straight below picks one of three cases. Beyond 25 units, the
		// downward speed grows by 0.6 each frame (-0.6, -1.2, -1.8, …). Above 0.3 units, the trail
		// is hidden. At 0.3 units or less, the trail shows and the fall speed resets to 0.
		if(Physics.Raycast(transform.position, Vector3.down, out hit)){
			float dist = Vector3.Distance(transform.position, hit.point);
			if(dist > 25f){
				fallSpeed-=0.6f;
				Debug.Log("fallSpeed: " + fallSpeed.ToString());
				rb.velocity = new Vector3 (rb.velocity.x, fallSpeed, rb.velocity.z);
			}
			else if(dist > 0.3f)
			{
				trail.SetActive(false);
			}
			else if(dist <= 0.3f){
				trail.SetActive(true);
				fallSpeed = 0;
			}
			
			rot = Quaternion.FromToRotation(transform.up, hit.normal) * transform.rotation;
			rot.y = 0;
		}

		

		if(!tutorialLevel){
			// xValue steps by one per frame toward +10 or -10 while one side is held with the
			// pointer down, and back toward 0 otherwise. Each step feeds the animator's speed
			// parameter.
			if(Input.GetMouseButton(0) && clickRight && !clickLeft)
			{
				if(xValue < 10)
				{
					xValue += 1;
					charAnim.SetFloat("speed", xValue);
				}
			}
			else if(Input.GetMouseButton(0) && clickLeft && !clickRight)
			{
				if(xValue > -10)
				{
					xValue -= 1;
					charAnim.SetFloat("speed", xValue);
				}
			}
			else
			{
				if(xValue > 0)
				{
					xValue -= 1;
					charAnim.SetFloat("speed", xValue);
				}
				if(xValue < 0)
				{
					xValue += 1;
					charAnim.SetFloat("speed", xValue);
				}
			}

			if(clickLeft && !clickRight && Input.GetMouseButton(0) && !haveDied)
			{
				// Sideways velocity moves left by playerSpeed per second, clamped at
				// -maxPlayerSpeed. With playerSpeed 20 and 0.05 s frames, x drops by 1 each frame.
				currentSpeed = rb.velocity.x - playerSpeed * Time.deltaTime;
				if(currentSpeed < -maxPlayerSpeed)
				{
					currentSpeed = -maxPlayerSpeed;
				}
				rb.velocity = new Vector3(currentSpeed, rb.velocity.y, rb.velocity.z);

				// In the tutorial, the first left move resumes time and queues the right prompt.
				// Clearing levelStart stops this from running again.
				if(levelNum == 0 && levelStart)
				{
					Time.timeScale = 1;
					tutLeftObj.SetActive(false);
					StartCoroutine("LevelTutRight");
					levelStart = false;
				}
			}
			if(!clickLeft && clickRight && Input.GetMouseButton(0) && !haveDied)
			{
				currentSpeed = rb.velocity.x + playerSpeed * Time.deltaTime;
				if(currentSpeed > maxPlayerSpeed)
				{
					currentSpeed = maxPlayerSpeed;
				}
				rb.velocity = new Vector3(currentSpeed, rb.velocity.y, rb.velocity.z);
				tutRightObj.SetActive(false);
				
				// Once the left step is done, a right move resumes time and saves TutorialLevel as
				// 1. The main menu checks this value to skip the tutorial scene.
				if(levelNum == 0 && !levelStart)
				{
					Time.timeScale = 1;
					PlayerPrefs.SetInt("TutorialLevel", 1);
				}
			}
		}
	}

	public void LeftBtnClicked(){
		clickLeft = true;
	}

	public void LeftBtnReleased(){
		clickLeft = false;
	}

	public void RightBtnClicked(){
		clickRight = true;
	}

	public void RightBtnReleased(){
		clickRight = false;
	}

	void OnCollisionEnter(Collision col){
		if(die){
			if(col.gameObject.tag == "obstacle")
			{
				charAnim.SetTrigger("die");
				haveDied = true;
				gameStarted = false;
				rb.velocity = Vector3.zero;
				StartCoroutine("reload");
			}
		}
	}

	/// <summary>
	/// Waits 0.7 s of scaled time after the death trigger, then shows the panel and calls death on
	/// the distance component.
	/// </summary>
	IEnumerator reload(){
		yield return new WaitForSeconds(0.7f);
		gameOverPanel.SetActive (true);
		GetComponent<distance>().death();
	}

	IEnumerator levelTutLeft(){
		yield return new WaitForSeconds(1);
		leftTutStart();
	}

	IEnumerator LevelTutRight(){
		yield return new WaitForSeconds(0.8f);
		rightTutStart();
	}
	/// <summary>
	/// Freezes time with the left prompt shown. Clearing tutorialLevel lets Update read input
	/// again, and levelStart marks the left step as pending.
	/// </summary>
	void leftTutStart(){
		tutLeftObj.SetActive(true);
		Time.timeScale = 0;
		levelStart = true;
		tutorialLevel = false;
	}
	/// <summary>
	/// Freezes time again for the right prompt; the right-move branch in Update hides it and
	/// resumes time.
	/// </summary>
	void rightTutStart(){
		Time.timeScale = 0;
		tutLeftObj.SetActive(false);
		tutRightObj.SetActive(true);
	}
}
