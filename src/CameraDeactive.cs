using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class CameraDeactive : MonoBehaviour
{
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	/// <summary>
	/// When the player enters this trigger, SmoothFollow on the main camera is switched off, so the
	/// view stops tracking the car.
	/// </summary>
	private void OnTriggerEnter(Collider col)
	{
		if(col.gameObject.tag== "Player")
		{
			Camera.main.GetComponent<SmoothFollow>().enabled=false;
		}
	}
}
