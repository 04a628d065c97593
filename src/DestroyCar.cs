/*
 * Turns a collision between the player's car and this object into a crash. It shows an explosion
 * where the car was, plays a sound if music volume is above zero, and hides the car. Two seconds
 * later FailScreenActive swaps the play UI for the fail screen and may show an interstitial ad.
 * ResetAfterContinue, called from elsewhere, moves the player back to the checkpoint chosen by
 * activeCheckPoint and restores the play UI.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class DestroyCar : MonoBehaviour
{
	public GameObject explosive;
	public GameObject failScreen;
	public GameObject playScreen;
    private Direction steering;


    public GameObject[] checkPoints;
    private GameObject player;
    public Button continueButton;
    /// <summary>
    /// Number of the last checkpoint reached, set from outside. 0 means none; 1 and 2 select
    /// checkPoints[0] and checkPoints[1].
    /// </summary>
    [HideInInspector] public int activeCheckPoint;
    private AdsManager ads;
    public AudioClip destroySound;
    private AudioSource aud;
    private MobileInputs mbi;
    /// <summary>
    /// Per-instance flag, so this component shows at most one interstitial however many crashes
    /// happen.
    /// </summary>
    private bool showAds = true;

    void Awake()
	{
        aud = GameObject.FindWithTag("Destroy").GetComponent<AudioSource>();
        mbi = FindObjectOfType<MobileInputs>();
        // Replaces whatever tag this object had in the scene with Plane as soon as it wakes.
        gameObject.tag = "Plane";
	}

	// Use this for initialization
	void Start ()
	{
        ads = FindObjectOfType<AdsManager>();
        steering = GameObject.FindWithTag("SteeringWheel").GetComponent<Direction>();
        player = GameObject.FindWithTag("Player");
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
	private void OnCollisionEnter(Collision col)
	{
		if(col.gameObject.tag== "Player" || col.gameObject.tag== "CarTyre") 
		{
			explosive.transform.position=col.gameObject.transform.position;
            if (mbi.musicSlider.value > 0)
            {
                aud.PlayOneShot(destroySound);
            }
			explosive.SetActive(true);
			col.gameObject.SetActive(false);
			// The delay lets the explosion play before the fail screen appears; FailScreenActive
			// hides the explosion again.
			Invoke("FailScreenActive",2f);

		}
	}
	void FailScreenActive ()
	{
        if(showAds && PlayerPrefs.GetInt("AdsRemovedID") != 1)
        {
            ads.ShowInterstitial();
            showAds = false;
        }
		explosive.SetActive(false);
		failScreen.SetActive(true);
        steering.enabled = false;
        playScreen.SetActive(false);
        // With no checkpoint reached there is nowhere to continue from, so the continue button is
        // blackened and disabled.
        if(activeCheckPoint == 0)
        {
            continueButton.GetComponent<Image>().color = Color.black;
            continueButton.enabled = false;
        }


    }

    public void ResetAfterContinue()
    {
        switch (activeCheckPoint)
        {
            case 1:
                player.transform.position = checkPoints[0].transform.position;
                player.transform.rotation = checkPoints[0].transform.rotation;
                failScreen.SetActive(false);
                // Holds only when the checkpoint reached is the last entry of the array, for
                // example activeCheckPoint 2 with two checkpoints.
                if (checkPoints.Length == activeCheckPoint)
                {
                    player.GetComponent<SimpleCarController>().notContinue = false;
                }
                playScreen.SetActive(true);
                player.SetActive(true);
                break;
            case 2:
                player.transform.position = checkPoints[1].transform.position;
                player.transform.rotation = checkPoints[1].transform.rotation;
                if (checkPoints.Length == activeCheckPoint)
                {
                    player.GetComponent<SimpleCarController>().notContinue = false;
                }
                failScreen.SetActive(false);
                playScreen.SetActive(true);
                player.SetActive(true);
                break;
        }
    }
}
