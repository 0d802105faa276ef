/*
 * Builds the level select screen from the LevelOpen progress value. Awake reads and bounds it, and
 * Update unlocks that many entries of levels each frame and handles back and click input. Each
 * buttonN method shows the loading overlay and loads scene N+3, so button0 opens scene 3 and
 * button14 opens scene 17. On Android, Start also asks a Java activity to create an exit dialog.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelSelection : MonoBehaviour {
    public bool check;
    public GameObject backBtn;
    public GameObject loading;
    public GameObject left;
    public GameObject rite;
    public GameObject secpart1;
    public GameObject secpart2;
    public GameObject lev;
    private RaycastHit hit;
    public GameObject button01;
    public GameObject[] levels;

    private GameObject lockicon;
    public int levelOpen;
	public AudioClip bsound;

	AndroidJavaClass exitClass;
    AndroidJavaObject exitClassObject;

    // Use this for initialization
    void Awake()
    {
        Debug.Log(PlayerPrefs.GetInt("LevelOpen"));
        // GetInt returns 0 when the key was never written, so a fresh install starts with one
        // level open.
        if (PlayerPrefs.GetInt("LevelOpen") == 0)
        {
            PlayerPrefs.SetInt("LevelOpen", 1);
        }
        // Clearing scene 17 stores 16 through GameDialogs.Dia_Success, and that value is pulled
        // back to 15 here; other values pass through unchanged.
        if (PlayerPrefs.GetInt("LevelOpen") == 16)
        {

            PlayerPrefs.SetInt("LevelOpen", 15);
        }
        // Read once here; Update never re-reads PlayerPrefs, so changes made while this screen is
        // open are not picked up.
        levelOpen = PlayerPrefs.GetInt("LevelOpen");
    }
	// Use this for initialization
	void Start () 
	{
	if(Application.platform == RuntimePlatform.Android)
		{
		    exitClass = new AndroidJavaClass("com.unity.exitdialog.MainActivity");
            exitClassObject =exitClass.CallStatic<AndroidJavaObject>("instance"); 
            
            exitClassObject.Call("CreateExitDialog");
		}	
	}

    // Update is called once per frame
    void Update()
    {



        // The back key returns to scene 0 only on Android; on other platforms it is ignored.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if (Application.platform == RuntimePlatform.Android)
            {
                Application.LoadLevel(0);
			}
            }

         
           
        


        // Runs every frame: the first levelOpen entries get their Button enabled and their first
        // child, the lock icon, hidden. With levelOpen 3, indices 0 to 2 unlock and the rest keep
        // whatever state the scene gave them.
        for (int i = 0; i < (levelOpen); i++)
        {
            levels[i].GetComponent<Button>().enabled = true;
            lockicon = levels[i].transform.GetChild(0).gameObject;
            lockicon.SetActive(false);
        }

        // A click plays bsound whenever the ray from the mouse hits any collider, whichever object
        // that is.
        check = Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit);
        if (check && Input.GetMouseButtonDown(0))
        {
			GetComponent<AudioSource>().PlayOneShot(bsound);
            if (hit.collider != null && hit.collider.gameObject != backBtn && hit.collider.gameObject != left && hit.collider.gameObject != rite)
            {
            }

            if (hit.collider.gameObject == backBtn)
            {
              }
        }

    }
	
	public void button0()
	{
		   loading.SetActive (true);
        Application.LoadLevel(3);
	}
	public void button1()
	{
		loading.SetActive (true);
       Application.LoadLevel(4);
	}
	public void button2()
	{
			   
        loading.SetActive(true);
        Application.LoadLevel(5);
	}
	public void button3()
	{
			   
        loading.SetActive(true);
        Application.LoadLevel(6);
	}
	public void button4()
	{
			   
        loading.SetActive(true);
        Application.LoadLevel(7);
	}
	public void button5()
	{
			   
        loading.SetActive(true);
        Application.LoadLevel(8);
	}
	public void button6()
	{
			   
        loading.SetActive(true);
        Application.LoadLevel(9);
	}
	public void button7()
	{
			   
        loading.SetActive(true);
        Application.LoadLevel(10);
	}
	public void button8()
	{
			   
        loading.SetActive(true);
        Application.LoadLevel(11);
	}
	public void button9()
	{
			   
        loading.SetActive(true);
        Application.LoadLevel(12);
	}
	public void button10()
	{
			   
        loading.SetActive(true);
        Application.LoadLevel(13);
	}
	public void button11()
	{
			   
        loading.SetActive(true);
        Application.LoadLevel(14);
	}
	public void button12()
	{
			   
        loading.SetActive(true);
        Application.LoadLevel(15);
	}
	public void button13()
	{
			   
        loading.SetActive(true);
        Application.LoadLevel(16);
	}
	public void button14()
	{
			   
        loading.SetActive(true);
        Application.LoadLevel(17);
	}
	
	public void backbuttton()
	{
		Application.LoadLevel(0);

	}
	
	
}
