/*
 * Turns on-screen button, slider and pause-menu events into driving input for the car tagged
 * Player, by writing its motor, steering and braking fields; that car's FixedUpdate then applies
 * them to its wheel colliders. The handleSteering flag chooses between left/right buttons and the
 * Direction steering wheel. The control-selection handlers only flip the flag and the sprite, and
 * OnClickResume is what enables one control set and hides the other. Pause and retry set
 * Time.timeScale, and the music slider sets the car's audio volume.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MobileInputs : MonoBehaviour {
	public SimpleCarController car;
	public Slider gearSlider;
	public Image handle;
	public Sprite reverse;
	public Sprite forward;
	public GameObject pasueScreen;
	public Image controls;
	public Sprite steering, buttons;
	public GameObject leftHandle, rightHandle;
	public bool handleSteering;
	public Slider musicSlider;
	AudioSource aud;

	void Start () {
		// Both references come from the object tagged Player, so the handlers below need that
		// object to carry both components.
		car = GameObject.FindWithTag("Player").GetComponent<SimpleCarController>();
		aud = GameObject.FindWithTag("Player").GetComponent<AudioSource>();
		musicSlider.maxValue = .75f;
	}

	public void OnClickRacePress(){
		// A gear slider value of 1 gives full forward torque and 0 gives full reverse; any other
		// value leaves motor unchanged.
		if (gearSlider.value == 1) {
			car.motor = car.maxMotorTorque * 1;
		} else if (gearSlider.value == 0) {
			car.motor = car.maxMotorTorque * -1;
		}
	}
	public void OnClickRaceDisable(){
		car.motor = car.maxMotorTorque * 0;
		car.carAudio.pitch = 1;
	}
	public void OnClickBrakePress() {
		car.braking = true;
	}
	public void OnClickBrakeDisable() {
		car.braking = false;
	}
	public void OnClickGear() {
		if (gearSlider.value == 0) {
			handle.sprite = reverse;
		}
		if (gearSlider.value == 1) {
			handle.sprite = forward;
		}
	}
	public void OnClickLeftPressed() {
		// With wheel steering active these buttons do nothing, because FixedUpdate overwrites
		// steering from the Direction angle in any case.
		if(!handleSteering)
			car.steering = car.maxSteeringAngle * -1;
	}
	public void OnClickLeftDisabled() {
		if(!handleSteering)
			car.steering = car.maxSteeringAngle * +0;
	}
	public void OnClickRightPressed() {
		if(!handleSteering)
			car.steering = car.maxSteeringAngle * +1;
	}
	public void OnClickRightDisabled() {
		if(!handleSteering)
			car.steering = car.maxSteeringAngle * +0;
	}
	public void OnClickRetry() {
		SceneManager.LoadSceneAsync(SceneManager.GetActiveScene().name);
		// timeScale is reset here because a pause leaves it at zero, and it carries over into the
		// reloaded scene.
		Time.timeScale = 1;
	}
	public void OnClickNext() {
		SceneManager.LoadSceneAsync(SceneManager.GetActiveScene().buildIndex + 1);
	}
	public void OnClickMainMenu() {
		SceneManager.LoadSceneAsync("MainMenu");
	}
	public void OnClickPasue() {
		Time.timeScale = 0;
		car.playScreen.SetActive(false);
		pasueScreen.SetActive(true);
		// Pausing turns off the Direction wheel only if it is running; resuming decides again from
		// handleSteering.
		if(transform.gameObject.GetComponent<Direction>().isActiveAndEnabled)
			transform.gameObject.GetComponent<Direction>().enabled = false;
	}
	public void OnClickResume() {
		Time.timeScale = 1;
		car.playScreen.SetActive(true);
		pasueScreen.SetActive(false);
		if (handleSteering) {
			transform.gameObject.GetComponent<Direction>().enabled = true;
			leftHandle.SetActive (false);
			rightHandle.SetActive (false);
		}
		if (!handleSteering) {
			transform.gameObject.GetComponent<Direction>().enabled = false;
			leftHandle.SetActive (true);
			rightHandle.SetActive (true);
		}
	}
	public void OnClickLeftControlSelection() {
		// Only the sprite name is compared, so the two sprite assets must be named exactly
		// Steering and Buttons. Either selection button then acts as a toggle.
		if(controls.sprite.name == "Steering"){
			controls.sprite = buttons;
			handleSteering = false;
		}
		else if(controls.sprite.name == "Buttons"){
			controls.sprite = steering;
			handleSteering = true;
		}
	}
	public void OnClickRightControlSelection() {
		if(controls.sprite.name == "Buttons"){
			controls.sprite = steering;
			handleSteering = true;
		}
		else if(controls.sprite.name == "Steering"){
			controls.sprite = buttons;
			handleSteering = false;
		}
	}
	public void OnClickMusicSlider(){
		aud.volume = musicSlider.value;
	}
}
