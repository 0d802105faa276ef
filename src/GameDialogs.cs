/*
 * Drives the in-level result and pause panels. Each end-of-level method shows an interstitial ad,
 * sets TimeController.isGamePaused, activates its own panel plus the shared background, and turns
 * the action controls off. Start must run first so the interstitial is requested before ShowAdd
 * shows it. Success also raises the stored LevelOpen progress, and the Btn_ methods either change
 * scene or undo the pause.
 */
using UnityEngine;

public class GameDialogs : MonoBehaviour {

	private int cash;
	// Diaogbox routing
	public GameObject success;
	public GameObject failed;
	public GameObject timesup;
	public GameObject gameover;
	public GameObject paused;
	//others
	public GameObject allBG;

	public GameObject gearpad;
	public GameObject breakpad;
	public GameObject racepad;
	public GameObject siren;
	public GameObject kickbtn;
	public GameObject punchbtn;
	public GameObject hero;
	public GameObject joystick2;

	public TextMesh timesuccess;
	public TextMesh timefail;
	public TextMesh tmcash;

	public static bool ads = false;
    
	int[] timeToCompleteLevels = new int[] {0, 0,0,10,160,140,120, 100,120,130,145,150,165};
	public GameObject btn_Paused;

	public GameObject joystickcontrols;
	public GameObject loading;




	void Start () {
		Time.timeScale = 1.0f;
		GoogleMobileAdsDemoScript.RequestInterstitial();
		btn_Paused = GameObject.Find ("controllers/pause");
		// Shows the stored cash total; GetInt yields 0 when no myCash entry has been written yet.
		tmcash.text = PlayerPrefs.GetInt("myCash").ToString();

	}

	void Update(){



	}
	public void ShowAdd () {
		GoogleMobileAdsDemoScript.ShowInterstitial ();
		if (btn_Paused) {
			btn_Paused .SetActive(false);
		}
	}

	
	// Diaogbox routing
	public void Dia_Success () 
	{


		ShowAdd ();
		TimeController.isGamePaused = true;
		success.SetActive(true);
		allBG.SetActive (true);
		DisableVehControls (false);
		// Progress only rises: clearing scene 5 stores 4 unless LevelOpen is already 4 or more, so
		// replaying an earlier level never lowers it.
		if (PlayerPrefs.GetInt("LevelOpen") < (Application.loadedLevel-1))
		{
			PlayerPrefs.SetInt("LevelOpen", Application.loadedLevel-1);
		}

	}
	public void Dia_Failed () 
	{
		
		
		ShowAdd ();
		TimeController.isGamePaused = true;
		failed.SetActive(true);
		allBG.SetActive (true);
		DisableVehControls (false);
		
		
	}
	public void Dia_Paused (bool a) 
	{
		
		
		paused.SetActive(a);
		allBG.SetActive (a);
		// Controls are the inverse of the panel: showing the pause panel turns them off, and
		// hiding it turns them back on.
		DisableVehControls (!a);		
		
	}
	public void Dia_GameOver () 
	{
		
		
		ShowAdd ();
		TimeController.isGamePaused = true;
		gameover.SetActive(true);
		allBG.SetActive (true);
		DisableVehControls (false);
		
		
	}
	public void Dia_TimesUp () 
	{
		
		
		ShowAdd ();
		TimeController.isGamePaused = true;
		timesup.SetActive(true);
		allBG.SetActive (true);
		DisableVehControls (false);

	}
	/// <summary>
	/// Passing true turns the hero's RadarSystem and the kick and punch buttons on; passing false
	/// turns them off.
	/// </summary>
	public void DisableVehControls(bool a)
	{
		hero.transform.gameObject.GetComponent<RadarSystem>().enabled = a;
		kickbtn.SetActive (a);
		punchbtn.SetActive (a);
	}
	
	public void Btn_Main()
	{
		Application.LoadLevel(0);
	}
	public void Btn_Restart()
	{
		Application.LoadLevel(Application.loadedLevel);
		loading.SetActive (true);
		joystickcontrols.SetActive (false);


	}
	public void Btn_Next()
	{
		Application.LoadLevel (Application.loadedLevel+1);
	}
	
	
	public void Btn_Resume()
	{
		Dia_Paused (false);
		TimeController.isGamePaused = false;
		Time.timeScale = 1.0f;
		
	}
}
