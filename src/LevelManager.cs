/*
 * Activates one of four car objects in a level scene, chosen by the SelectedCar preference that
 * the menu stores as 1 to 4, and deactivates the other three.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class LevelManager : MonoBehaviour
{
	public GameObject[] car;
	// Use this for initialization
	void Awake ()
	{
		CarManager();
	}
	void CarManager ()
	{
		// SelectedCar n enables car[n-1]. Any other value, including a missing key read as 0,
		// matches no case and leaves every car as the scene set it.
		switch(PlayerPrefs.GetInt("SelectedCar"))
		{
		case 1:
			car[0].SetActive(true);
			car[1].SetActive(false);
			car[2].SetActive(false);
			car[3].SetActive(false);
			break;
		case 2:
			car[0].SetActive(false);
			car[1].SetActive(true);
			car[2].SetActive(false);
			car[3].SetActive(false);
			break;
		case 3:
			car[0].SetActive(false);
			car[1].SetActive(false);
			car[2].SetActive(true);
			car[3].SetActive(false);
			break;
		case 4:
			car[0].SetActive(false);
			car[1].SetActive(false);
			car[2].SetActive(false);
			car[3].SetActive(true);
			break;
		}
	}
}
