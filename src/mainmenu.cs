/*
 * Drives the main menu: Awake caches an interstitial, Start shows it and starts Google Mobile Ads,
 * and each frame Update turns the Android back key or a left click on a 3D collider into a scene
 * load, a link, a mail or the exit dialog. Opening the dialog hides the fb, play and moreapps
 * objects, and the no button brings them back.
 */
using UnityEngine;
using System.Collections;

public class mainmenu : MonoBehaviour
{

    private Ray ray;

    private RaycastHit hit;

    public GameObject dialogexit;

    public GameObject fb;

    public GameObject exit;

    public GameObject play;

    public GameObject moreapps;

    public GameObject yes, no;





    void Awake()
    {
        ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.Default);

    }

    // Use this for initialization
    void Start()
    {
        ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.Default);
		GoogleMobileAds.Api.MobileAds.Initialize(AdNetworkID_Android.appId);
		GoogleMobileAdsDemoScript.RequestBanner();
		GoogleMobileAdsDemoScript.RequestInterstitial();
    }

    // Update is called once per frame
    void Update()
    {
        // On Android the back button arrives as Escape; it shows an interstitial and opens the
        // same dialog the exit button does.
        if (Input.GetKeyUp(KeyCode.Escape) && Application.platform == RuntimePlatform.Android)
        {
			GoogleMobileAdsDemoScript.ShowInterstitial();
            dialogexit.SetActive(true); fb.SetActive(false);
            play.SetActive(false); moreapps.SetActive(false);

        }

      





        ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        // The ray from Camera.main through the pointer is cast every frame but acts only on the
        // frame the left button goes down; the checks below are separate ifs, so a collider that
        // matches more than one runs each.
        if (Physics.Raycast(ray, out hit) && Input.GetMouseButtonDown(0))
        {
            Debug.Log(hit.collider.name);

            if (hit.collider.name == "play")
            {
                Application.LoadLevel(2);
            }

            if (hit.collider.name == "moreapps" || hit.collider.gameObject == moreapps)
            {
                AdNetwork.moreAppsLink();
            }
            if (hit.collider.name == "feedback")
            {
                AdNetwork.SendFeedbackMail();

            }

            if (hit.collider.name == "exit")
            {
                dialogexit.SetActive(true); fb.SetActive(false);
                play.SetActive(false); moreapps.SetActive(false);
            }

            // yes and no are matched by object reference rather than by name.
            if (hit.collider.gameObject == yes)
            {
                Application.Quit();
            }

            if (hit.collider.gameObject == no)
            {
                Debug.Log("quit");
                dialogexit.SetActive(false);
                fb.SetActive(true);
                play.SetActive(true); moreapps.SetActive(true);
				GoogleMobileAdsDemoScript.RequestInterstitial();

            }


        }

    }

    /// <summary>
    /// Waits 0.2 seconds of scaled time, then sets gob's SpriteRenderer color to white.
    /// </summary>
    IEnumerator changecolor(GameObject gob)
    {

        yield return new WaitForSeconds(.2f);

        gob.GetComponent<SpriteRenderer>().color = Color.white;
    }


}
