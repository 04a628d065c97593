/*
 * Drives a WheelCollider car from the motor, steering and braking values that MobileInputs writes,
 * and runs the level timer, coin count and checkpoint display. Start caches the Direction and
 * MobileInputs on the SteeringWheel object and the DestroyCar on the Plane object. FixedUpdate
 * then refreshes the HUD on each physics step and, while controlled is set, copies the inputs to
 * the axles and moves the wheel meshes. Trigger contacts start and stop the timer, collect coins
 * and advance checkpoints. Reaching WinPoint schedules LevelClear, which freezes the car, fills in
 * the win screen, adds the reward to the stored GameCoins and unlocks the next level in
 * PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System;
using UnityEngine.SceneManagement;

// Simple WheelCollider-based car controller

[System.Serializable]
public class AxleInfo {
	public WheelCollider leftWheel;
	public WheelCollider rightWheel;
	public bool motor; // is this wheel attached to motor?
	public bool steering; // does this wheel apply steer angle?
}

public class SimpleCarController : MonoBehaviour {
	//Game Timer 
	bool timeCounter;
	/// <summary>
	/// Elapsed race time in seconds. min, sec and ms are its split-out parts, kept as fields
	/// because LevelClear and RewardManager read them after the timer stops.
	/// </summary>
	float timer = 0f;
	int min, sec, ms;
	/// <summary>
	/// Coins picked up in this run. totalCoins is set in the Inspector and is only shown as the
	/// denominator in the HUD.
	/// </summary>
	int coins;
	public Text timeText;
	public Text coinsText;
	public Text checkPoints;

	//UI
	public GameObject playScreen; //Containts time, score text and car controls

	Direction wheelDir;
	public List<AxleInfo> axleInfos; // the information about each individual axle
	public float maxMotorTorque; // maximum torque the motor can apply to wheel
	public float maxSteeringAngle; // maximum steer angle the wheel can have

	/// <summary>
	/// Written by the MobileInputs button handlers and applied to the wheels in FixedUpdate; when
	/// handleSteering is on, steering comes from the Direction wheel instead. motor ranges from
	/// -maxMotorTorque to +maxMotorTorque.
	/// </summary>
	[HideInInspector]
	public float motor, steering;

	/// <summary>
	/// Brake torque put on the wheels while braking is true; when the brakes are released the
	/// wheels get zero torque, not a stored value.
	/// </summary>
	public float brakeForce;

	//Rigidbodys center of mass
	[HideInInspector]
	public Vector3 centerOfMassCorrection;

	//Driving information
	public bool controlled;//True when car is controlled by player

	// Used when 'handbraking'
	[HideInInspector]
	public bool braking;

	//Win Info
	int ceneReward;
	public GameObject winScreen;
	public Text winTime;
	public Text winCoins;
	public Text winBonus;
	public int totalCoins;

	//Ref to mobile inputs
	MobileInputs mbi;

	//Ref to check points
	DestroyCar dcar;
	/// <summary>
	/// Gates checkpoint counting in OnTriggerEnter; while it is false, CheckPoint triggers are
	/// ignored.
	/// </summary>
	public bool notContinue = true;

	public float pitch;

	AdsManager ads;
	[HideInInspector]
	public AudioSource carAudio;

	/// <summary>
	/// Lets LevelClear show at most one interstitial for the life of this component.
	/// </summary>
	bool showAds = true;

	// Use this for initialization
	void Start() {
		// Objects tagged SteeringWheel and Plane must exist when Start runs, because a null from
		// FindWithTag makes the GetComponent call throw.
		wheelDir = GameObject.FindWithTag("SteeringWheel").GetComponent<Direction>();
		mbi = GameObject.FindWithTag ("SteeringWheel").GetComponent<MobileInputs>();
		// Replaces the Rigidbody's automatically computed center of mass with the local-space
		// centerOfMassCorrection.
		GetComponent<Rigidbody> ().centerOfMass = centerOfMassCorrection;
		dcar = GameObject.FindWithTag ("Plane").GetComponent<DestroyCar>();
		ads = FindObjectOfType<AdsManager> ();

		carAudio = this.gameObject.GetComponent<AudioSource>();
	}

	// this is a really simple approach to updating wheels
	public void ApplyLocalPositionToVisuals(WheelCollider collider)
	{
		// A wheel collider without a child has no mesh to move, so it is skipped; only the first
		// child is treated as the visual wheel.
		if (collider.transform.childCount == 0) {
			return;
		}

		Transform visualWheel = collider.transform.GetChild (0);

		Vector3 position;
		Quaternion rotation;
		// GetWorldPose reports the wheel's simulated world position and rotation, including
		// suspension travel and spin, and these are copied onto the mesh.
		collider.GetWorldPose (out position, out rotation);

		visualWheel.transform.position = position;
		visualWheel.transform.rotation = rotation;
	}

	public void FixedUpdate()
	{
		// Timing starts at the StartPoint trigger and stops at the WinPoint trigger.
		if (timeCounter) {
			// Inside FixedUpdate, Time.deltaTime returns the fixed step, so the timer advances by
			// one physics step per call.
			timer += Time.deltaTime;
			// The int cast binds before the operators, so whole seconds are divided or taken mod
			// 60. Example: timer 83.456 gives min 1, sec 23 and ms 456.
			min = (int)timer / 60;
			sec = (int)timer % 60;
			ms = (int)(timer * 1000) % 1000;
			// For that example this shows 01:23:456. The "00" format pads min and sec to two
			// digits, while "0" prints ms without padding, so 7 ms shows as 7.
			timeText.text = min.ToString ("00") + ":" + sec.ToString ("00") + ":" + ms.ToString ("0");
		}
		// The HUD text is refreshed on every physics step, even when the car is not controlled, so
		// dcar must already be set by Start.
		checkPoints.text = "CheckPoints :" + dcar.activeCheckPoint.ToString("0");
		coinsText.text = coins.ToString () + "/" + totalCoins.ToString();
		// When controlled is false nothing is written to the wheels, so they keep the torque,
		// steer and brake values from the last controlled step.
		if (controlled) {
			if (motor > 0) {
				// Engine pitch follows the speed in units per second, held between 1 and 2. At a
				// speed of 1.5 the pitch is 1.5, and from 2 upward it stays at 2.
				carAudio.pitch = Mathf.Clamp(gameObject.GetComponent<Rigidbody>().velocity.magnitude,1,2);
			} else if (motor <= 0) {
				carAudio.pitch = 1;
			}
			// In wheel mode, steering is the Direction angle with its sign flipped, scaled by
			// maxSteeringAngle; this overrides whatever the buttons set.
			if(mbi.handleSteering)
				steering = maxSteeringAngle * -wheelDir.GetAngle();
			// Only steering axles take the steer angle and only motor axles take the torque, but
			// brake torque is written to every axle in the list.
			foreach (AxleInfo axleInfo in axleInfos) {
				if (axleInfo.steering) {
					axleInfo.leftWheel.steerAngle = steering;
					axleInfo.rightWheel.steerAngle = steering;
				}
				if (axleInfo.motor) {
					axleInfo.leftWheel.motorTorque = motor;
					axleInfo.rightWheel.motorTorque = motor;
				}
				if (braking) {
					axleInfo.leftWheel.brakeTorque = brakeForce;
					axleInfo.rightWheel.brakeTorque = brakeForce;
				} else {
					axleInfo.leftWheel.brakeTorque = 0;
					axleInfo.rightWheel.brakeTorque = 0;
				}
				// The visual wheels are synced after the collider values are written, on each axle
				// whether or not it steers or drives.
				ApplyLocalPositionToVisuals(axleInfo.leftWheel);
				ApplyLocalPositionToVisuals(axleInfo.rightWheel);
			}
		}
	}
	void OnTriggerEnter(Collider col){
		// From this point min, sec and ms stay fixed for LevelClear to read. Invoke counts in
		// scaled time, so a pause delays the win screen.
		if (col.gameObject.tag == "WinPoint") {
			// The win screen appears one second after the car crosses the finish, where the lap
			// timer stops.
			timeCounter = false;
			Invoke("LevelClear", 1);
		}
		if (col.gameObject.tag == "StartPoint") {
			// Entering StartPoint again resumes counting, but it does not reset timer.
			timeCounter = true;
		}
		if (col.gameObject.tag == "Coin") {
			coins++;
			// Destroying the coin object keeps it from being counted again on a later contact.
			Destroy(col.gameObject);
		}
		if (col.gameObject.tag == "CheckPoint" && notContinue) {
			dcar.activeCheckPoint++;
			// Disabling the checkpoint's BoxCollider keeps it from counting again through that
			// collider. The shared counter lives on DestroyCar, which is where the HUD reads it.
			col.gameObject.GetComponent<BoxCollider>().enabled = false;
		}
	}

	void LevelClear(){
		if (showAds == true) {
			// An interstitial is shown unless the AdsRemovedID preference is 1. GetInt returns 0
			// for an absent key, so ads show by default.
			if (PlayerPrefs.GetInt ("AdsRemovedID") != 1) {
				ads.ShowInterstitial ();
				showAds = false;
			}
		}
		// Disabling the Direction wheel and the play screen cuts off further input, and freezing
		// every position axis and rotation holds the car in place behind the win screen.
		wheelDir.enabled = false; 
		playScreen.SetActive (false);
		gameObject.GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezePositionZ |
		RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionY;
		winScreen.SetActive (true);
		// Uses the same min, sec and ms as the HUD, but here ms is padded to at least two digits.
		winTime.text = min.ToString ("00") + ":" + sec.ToString ("00") + ":" + ms.ToString ("00");
		winCoins.text = coins.ToString ("00");
		// RewardManager must run before winBonus is written, because it sets ceneReward; it also
		// credits the stored GameCoins total.
		RewardManager ();
		LevelUnlock ();
		winBonus.text = ceneReward.ToString ("00");
		timeCounter = false;
	}
	void LevelUnlock(){
		// Clearing the level at build index n sets the PlayerPrefs flag for the next level.
		// Indices 10 and 20 set the flag that opens the next world instead, and any other index
		// writes nothing.
		switch (SceneManager.GetActiveScene ().buildIndex) {
			case 1: PlayerPrefs.SetInt ("GreenLevel2", 1);
					break;
			case 2: PlayerPrefs.SetInt ("GreenLevel3", 1);
					break;
			case 3: PlayerPrefs.SetInt ("GreenLevel4", 1);
					break;
			case 4: PlayerPrefs.SetInt ("GreenLevel5", 1);
					break;
			case 5: PlayerPrefs.SetInt ("GreenLevel6", 1);
					break;
			case 6: PlayerPrefs.SetInt ("GreenLevel7", 1);
					break;
			case 7: PlayerPrefs.SetInt ("GreenLevel8", 1);
					break;
			case 8: PlayerPrefs.SetInt ("GreenLevel9", 1);
					break;
			case 9: PlayerPrefs.SetInt ("GreenLevel10", 1);
					break;
			case 10: PlayerPrefs.SetInt ("DesertLevelUnlocked", 1);
					break;
			case 11: PlayerPrefs.SetInt ("DesertLevel2", 1);
					break;
			case 12: PlayerPrefs.SetInt ("DesertLevel3", 1);
					break;
			case 13: PlayerPrefs.SetInt ("DesertLevel4", 1);
					break;
			case 14: PlayerPrefs.SetInt ("DesertLevel5", 1);
					break;
			case 15: PlayerPrefs.SetInt ("DesertLevel6", 1);
					break;
			case 16: PlayerPrefs.SetInt ("DesertLevel7", 1);
					break;
			case 17: PlayerPrefs.SetInt ("DesertLevel8", 1);
					break;
			case 18: PlayerPrefs.SetInt ("DesertLevel9", 1);
					break;
			case 19: PlayerPrefs.SetInt ("DesertLevel10", 1);
					break;
			case 20: PlayerPrefs.SetInt ("SnowLevelUnLocked", 1);
					break;
			case 21: PlayerPrefs.SetInt ("SnowLevel2", 1);
					break;
			case 22: PlayerPrefs.SetInt ("SnowLevel3", 1);
					break;
			case 23: PlayerPrefs.SetInt ("SnowLevel4", 1);
					break;
			case 24: PlayerPrefs.SetInt ("SnowLevel5", 1);
					break;
			case 25: PlayerPrefs.SetInt ("SnowLevel6", 1);
					break;
			case 26: PlayerPrefs.SetInt ("SnowLevel7", 1);
					break;
			case 27: PlayerPrefs.SetInt ("SnowLevel8", 1);
					break;
			case 28: PlayerPrefs.SetInt ("SnowLevel9", 1);
					break;
			case 29: PlayerPrefs.SetInt ("SnowLevel10", 1);
					break;
		}
	}
	void RewardManager(){
		// The reward is coins times two plus 30 when the time meets the level's threshold, and
		// plus 20 otherwise; it is stored in ceneReward and added to GameCoins. Example: 7 coins
		// on index 1 with sec 12 gives 14 + 30 = 44.
		switch(SceneManager.GetActiveScene ().buildIndex){
		// For indices 1–9, 11–19 and 21–29, the case compares sec, the seconds left after whole
		// minutes, with a per-level threshold; the same thresholds repeat every ten indices.
		case 1: if(sec <= 15){
					ceneReward = (coins*2) + 30;
					PlayerPrefs.SetInt("GameCoins", PlayerPrefs.GetInt("GameCoins") + ((coins*2) + 30));
			}else if (sec > 15){
					PlayerPrefs.SetInt("GameCoins", PlayerPrefs.GetInt("GameCoins") + ((coins*2) + 20));
					ceneReward = (coins*2) + 20;
			}
			break;
		case 2: if(sec <= 20){
					ceneReward = (coins*2) + 30;
					PlayerPrefs.SetInt("GameCoins", PlayerPrefs.GetInt("GameCoins") + ((coins*2) + 30));
			}else if (sec > 20){
					PlayerPrefs.SetInt("GameCoins", PlayerPrefs.GetInt("GameCoins") + ((coins*2) + 20));
					ceneReward = (coins*2) + 20;
			}
			break;
		case 3: if(sec <= 24){
					ceneReward = (coins*2) + 30;
					PlayerPrefs.SetInt("GameCoins", PlayerPrefs.GetInt("GameCoins") + ((coins*2) + 30));
			}else if (sec > 24){
					PlayerPrefs.SetInt("GameCoins", PlayerPrefs.GetInt("GameCoins") + ((coins*2) + 20));
					ceneReward = (coins*2) + 20;
			}
			break;
		case 4: if(sec <= 28){
					ceneReward = (coins*2) + 30;
					PlayerPrefs.SetInt("GameCoins", PlayerPrefs.GetInt("GameCoins") + ((coins*2) +30));
			}else if (sec > 28){
					PlayerPrefs.SetInt("GameCoins", PlayerPrefs.GetInt("GameCoins") + ((coins*2) + 20));
					ceneReward = (coins*2) + 20;
			}
			break;
		case 5: if(sec <= 33){
					ceneReward = (coins*2) + 30;
					PlayerPrefs.SetInt("GameCoins", PlayerPrefs.GetInt("GameCoins") + ((coins*2) + 30));
			}else if (sec > 33){
					PlayerPrefs.SetInt("GameCoins", PlayerPrefs.GetInt("GameCoins") + ((coins*2) + 20));
					ceneReward = (coins*2) + 20;
			}
			break;
		case 6: if(sec <= 38){
					ceneReward = (coins*2) + 30;
					PlayerPrefs.SetInt("GameCoins", PlayerPrefs.GetInt("GameCoins") + ((coins*2) + 30));
			}else if (sec > 38){
					PlayerPrefs.SetInt("GameCoins", PlayerPrefs.GetInt("GameCoins") + ((coins*2) + 20));
					ceneReward = (coins*2) + 20;
			}
			break;
		case 7: if(sec <= 49){
					ceneReward = (coins*2) + 30;
					PlayerPrefs.SetInt("GameCoins", PlayerPrefs.GetInt("GameCoins") + ((coins*2) + 30));
			}else if (sec > 49){
					PlayerPrefs.SetInt("GameCoins", PlayerPrefs.GetInt("GameCoins") + ((coins*2) + 20));
					ceneReward = (coins*2) + 20;
			}
			break;
		case 8: if(sec <= 48){
					ceneReward = (coins*2) + 30;
					PlayerPrefs.SetInt("GameCoins", PlayerPrefs.GetInt("GameCoins") + ((coins*2) + 30));
			}else if (sec > 48){
					PlayerPrefs.SetInt("GameCoins", PlayerPrefs.GetInt("GameCoins") + ((coins*2) + 20));
					ceneReward = (coins*2) + 20;
			}
			break;
		case 9: if(sec <= 52){
					ceneReward = (coins*2) + 30;
					PlayerPrefs.SetInt("GameCoins", PlayerPrefs.GetInt("GameCoins") + ((coins*2) + 30));
			}else if (sec > 52){
					PlayerPrefs.SetInt("GameCoins", PlayerPrefs.GetInt("GameCoins") + ((coins*2) + 20));
					ceneReward = (coins*2) + 20;
			}
			break;
		// This level's limit is 1:25, so whole minutes count here.
		case 10: if(min < 1 || min == 1 && sec <= 25){
					ceneReward = (coins*2) + 30;
					PlayerPrefs.SetInt("GameCoins", PlayerPrefs.GetInt("GameCoins") + ((coins*2) + 30));
			}else if (min > 1 || min == 1 && sec > 25){
					PlayerPrefs.SetInt("GameCoins", PlayerPrefs.GetInt("GameCoins") + ((coins*2) + 20));
					ceneReward = (coins*2) + 20;
			}
			break;
		case 11: if(sec <= 15){
					ceneReward = (coins*2) + 30;
					PlayerPrefs.SetInt("GameCoins", PlayerPrefs.GetInt("GameCoins") + ((coins*2) + 30));
			}else if (sec > 15){
					PlayerPrefs.SetInt("GameCoins", PlayerPrefs.GetInt("GameCoins") + ((coins*2) + 20));
					ceneReward = (coins*2) + 20;
			}
			break;
		case 12: if(sec <= 20){
					ceneReward = (coins*2) + 30;
					PlayerPrefs.SetInt("GameCoins", PlayerPrefs.GetInt("GameCoins") + ((coins*2) + 30));
			}else if (sec > 20){
					PlayerPrefs.SetInt("GameCoins", PlayerPrefs.GetInt("GameCoins") + ((coins*2) + 20));
					ceneReward = (coins*2) + 20;
			}
			break;
		case 13: if(sec <= 24){
					ceneReward = (coins*2) + 30;
					PlayerPrefs.SetInt("GameCoins", PlayerPrefs.GetInt("GameCoins") + ((coins*2) + 30));
			}else if (sec > 24){
					PlayerPrefs.SetInt("GameCoins", PlayerPrefs.GetInt("GameCoins") + ((coins*2) + 20));
					ceneReward = (coins*2) + 20;
			}
			break;
		case 14: if(sec <= 28){
					ceneReward = (coins*2) + 30;
					PlayerPrefs.SetInt("GameCoins", PlayerPrefs.GetInt("GameCoins") + ((coins*2) +30));
			}else if (sec > 28){
					PlayerPrefs.SetInt("GameCoins", PlayerPrefs.GetInt("GameCoins") + ((coins*2) + 20));
					ceneReward = (coins*2) + 20;
			}
			break;
		case 15: if(sec <= 33){
					ceneReward = (coins*2) + 30;
					PlayerPrefs.SetInt("GameCoins", PlayerPrefs.GetInt("GameCoins") + ((coins*2) + 30));
			}else if (sec > 33){
					PlayerPrefs.SetInt("GameCoins", PlayerPrefs.GetInt("GameCoins") + ((coins*2) + 20));
					ceneReward = (coins*2) + 20;
			}
			break;
		case 16: if(sec <= 38){
					ceneReward = (coins*2) + 30;
					PlayerPrefs.SetInt("GameCoins", PlayerPrefs.GetInt("GameCoins") + ((coins*2) + 30));
			}else if (sec > 38){
					PlayerPrefs.SetInt("GameCoins", PlayerPrefs.GetInt("GameCoins") + ((coins*2) + 20));
					ceneReward = (coins*2) + 20;
			}
			break;
		case 17: if(sec <= 49){
					ceneReward = (coins*2) + 30;
					PlayerPrefs.SetInt("GameCoins", PlayerPrefs.GetInt("GameCoins") + ((coins*2) + 30));
			}else if (sec > 49){
					PlayerPrefs.SetInt("GameCoins", PlayerPrefs.GetInt("GameCoins") + ((coins*2) + 20));
					ceneReward = (coins*2) + 20;
			}
			break;
		case 18: if(sec <= 48){
					ceneReward = (coins*2) + 30;
					PlayerPrefs.SetInt("GameCoins", PlayerPrefs.GetInt("GameCoins") + ((coins*2) + 30));
			}else if (sec > 48){
					PlayerPrefs.SetInt("GameCoins", PlayerPrefs.GetInt("GameCoins") + ((coins*2) + 20));
					ceneReward = (coins*2) + 20;
			}
			break;
		case 19: if(sec <= 52){
					ceneReward = (coins*2) + 30;
					PlayerPrefs.SetInt("GameCoins", PlayerPrefs.GetInt("GameCoins") + ((coins*2) + 30));
			}else if (sec > 52){
					PlayerPrefs.SetInt("GameCoins", PlayerPrefs.GetInt("GameCoins") + ((coins*2) + 20));
					ceneReward = (coins*2) + 20;
			}
			break;
		// Same 1:25 limit as index 10.
		case 20: if(min < 1 || min == 1 && sec <= 25){
					ceneReward = (coins*2) + 30;
					PlayerPrefs.SetInt("GameCoins", PlayerPrefs.GetInt("GameCoins") + ((coins*2) + 30));
			}else if (min > 1 || min == 1 && sec > 25){
					PlayerPrefs.SetInt("GameCoins", PlayerPrefs.GetInt("GameCoins") + ((coins*2) + 20));
					ceneReward = (coins*2) + 20;
			}
			break;
		case 21: if(sec <= 15){
					ceneReward = (coins*2) + 30;
					PlayerPrefs.SetInt("GameCoins", PlayerPrefs.GetInt("GameCoins") + ((coins*2) + 30));
			}else if (sec > 15){
					PlayerPrefs.SetInt("GameCoins", PlayerPrefs.GetInt("GameCoins") + ((coins*2) + 20));
					ceneReward = (coins*2) + 20;
			}
			break;
		case 22: if(sec <= 20){
					ceneReward = (coins*2) + 30;
					PlayerPrefs.SetInt("GameCoins", PlayerPrefs.GetInt("GameCoins") + ((coins*2) + 30));
			}else if (sec > 20){
					PlayerPrefs.SetInt("GameCoins", PlayerPrefs.GetInt("GameCoins") + ((coins*2) + 20));
					ceneReward = (coins*2) + 20;
			}
			break;
		case 23: if(sec <= 24){
					ceneReward = (coins*2) + 30;
					PlayerPrefs.SetInt("GameCoins", PlayerPrefs.GetInt("GameCoins") + ((coins*2) + 30));
			}else if (sec > 24){
					PlayerPrefs.SetInt("GameCoins", PlayerPrefs.GetInt("GameCoins") + ((coins*2) + 20));
					ceneReward = (coins*2) + 20;
			}
			break;
		case 24: if(sec <= 28){
					ceneReward = (coins*2) + 30;
					PlayerPrefs.SetInt("GameCoins", PlayerPrefs.GetInt("GameCoins") + ((coins*2) +30));
			}else if (sec > 28){
					PlayerPrefs.SetInt("GameCoins", PlayerPrefs.GetInt("GameCoins") + ((coins*2) + 20));
					ceneReward = (coins*2) + 20;
			}
			break;
		case 25: if(sec <= 33){
					ceneReward = (coins*2) + 30;
					PlayerPrefs.SetInt("GameCoins", PlayerPrefs.GetInt("GameCoins") + ((coins*2) + 30));
			}else if (sec > 33){
					PlayerPrefs.SetInt("GameCoins", PlayerPrefs.GetInt("GameCoins") + ((coins*2) + 20));
					ceneReward = (coins*2) + 20;
			}
			break;
		case 26: if(sec <= 38){
					ceneReward = (coins*2) + 30;
					PlayerPrefs.SetInt("GameCoins", PlayerPrefs.GetInt("GameCoins") + ((coins*2) + 30));
			}else if (sec > 38){
					PlayerPrefs.SetInt("GameCoins", PlayerPrefs.GetInt("GameCoins") + ((coins*2) + 20));
					ceneReward = (coins*2) + 20;
			}
			break;
		case 27: if(sec <= 49){
					ceneReward = (coins*2) + 30;
					PlayerPrefs.SetInt("GameCoins", PlayerPrefs.GetInt("GameCoins") + ((coins*2) + 30));
			}else if (sec > 49){
					PlayerPrefs.SetInt("GameCoins", PlayerPrefs.GetInt("GameCoins") + ((coins*2) + 20));
					ceneReward = (coins*2) + 20;
			}
			break;
		case 28: if(sec <= 48){
					ceneReward = (coins*2) + 30;
					PlayerPrefs.SetInt("GameCoins", PlayerPrefs.GetInt("GameCoins") + ((coins*2) + 30));
			}else if (sec > 48){
					PlayerPrefs.SetInt("GameCoins", PlayerPrefs.GetInt("GameCoins") + ((coins*2) + 20));
					ceneReward = (coins*2) + 20;
			}
			break;
		case 29: if(sec <= 52){
					ceneReward = (coins*2) + 30;
					PlayerPrefs.SetInt("GameCoins", PlayerPrefs.GetInt("GameCoins") + ((coins*2) + 30));
			}else if (sec > 52){
					PlayerPrefs.SetInt("GameCoins", PlayerPrefs.GetInt("GameCoins") + ((coins*2) + 20));
					ceneReward = (coins*2) + 20;
			}
			break;
		// Same 1:25 limit as index 10.
		case 30: if(min < 1 || min == 1 && sec <= 25){
					ceneReward = (coins*2) + 30;
					PlayerPrefs.SetInt("GameCoins", PlayerPrefs.GetInt("GameCoins") + ((coins*2) + 30));
			}else if (min > 1 || min == 1 && sec > 25){
					PlayerPrefs.SetInt("GameCoins", PlayerPrefs.GetInt("GameCoins") + ((coins*2) + 20));
					ceneReward = (coins*2) + 20;
			}
			break;
		}
	}
}
