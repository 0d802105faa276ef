/// <summary>
/// Runs a shortened intro. It reuses levlstart's sequence but replaces most of the waits with zero
/// seconds and one configurable delay. Start clears the static flags and launches lvlstart. Once
/// lvlstart sets cameramove, Update glides cameraCube toward heroCube3. The final step enables
/// controls and, depending on the loaded level, Enemy1.
/// </summary>
public class lvlStartlvl2 : UnityEngine.MonoBehaviour {
    public UnityEngine.GameObject mainCamera1;
    public UnityEngine.GameObject mainCamera2;
    public UnityEngine.GameObject hero;
    public UnityEngine.GameObject joystick;
    public UnityEngine.GameObject punchbtn;
    public UnityEngine.GameObject kickbtn;
    public UnityEngine.GameObject cameraCube;
    public UnityEngine.GameObject cameracube2;
    public UnityEngine.GameObject heroCube3;
    public UnityEngine.GameObject Gangster1;
    public UnityEngine.GameObject InnocentMurga;
    public UnityEngine.GameObject innocentmurga2;
    public UnityEngine.GameObject fake5;
    public UnityEngine.GameObject fake6;
    public UnityEngine.GameObject Enemy1;
    public UnityEngine.GameObject Enemy2;
    public UnityEngine.GameObject Enemy3;
    public UnityEngine.GameObject Enemy4;
    public UnityEngine.GameObject Enemy5;
    public UnityEngine.GameObject Enemy6;
    public UnityEngine.GameObject Enemy7;
    /// <summary>
    /// Delay in seconds between the camera glide starting and the player getting control.
    /// </summary>
    public float time;
    public UnityEngine.GameObject particlesPos;
    public UnityEngine.GameObject chunks2;
    public UnityEngine.GameObject clone2;
    /// <summary>
    /// Static, like cameramove, so Start resets it for each scene load.
    /// </summary>
    private static bool particles;
    public float speed = 10f;

    private void Start()
    {
        cameramove = false;
        base.StartCoroutine("lvlstart");
        particles = false;
    }

    private void Update()
    {
        float step = this.speed * UnityEngine.Time.deltaTime;
        if (cameramove)
        {
            // Flips to true on the first frame of the camera glide and stays set until Start runs
            // again.
            if (!particles)
            {
                particles = true;
            }
            this.cameraCube.transform.position = UnityEngine.Vector3.MoveTowards(this.cameraCube.transform.position, this.heroCube3.transform.position, step);
        }
    }

    private System.Collections.IEnumerator lvlstart()
    {
        // A zero-second wait still suspends the coroutine until a later frame rather than
        // continuing immediately.
        yield return new UnityEngine.WaitForSeconds(0f);
        yield return new UnityEngine.WaitForSeconds(0f);
        this.cameraCube.transform.position = this.cameracube2.transform.position;
        this.cameraCube.transform.rotation = this.cameracube2.transform.rotation;
        this.cameraCube.gameObject.GetComponent<rotationCam>().enabled = false;
        cameramove = true;
        this.hero.SetActive(true);
        yield return new UnityEngine.WaitForSeconds(0f);
        UnityEngine.MonoBehaviour.print("camON");
        // Uses scaled time, so a timeScale of 0 would hold the intro here.
        yield return new UnityEngine.WaitForSeconds(this.time);
        this.mainCamera2.SendMessageUpwards("f_herostart");
        this.hero.gameObject.GetComponent<RadarSystem>().enabled = true;
        this.joystick.SetActive(true);
        this.punchbtn.SetActive(true);
        this.kickbtn.SetActive(true);
        this.Gangster1.SetActive(false);
        this.InnocentMurga.SetActive(false);
        this.innocentmurga2.SetActive(false);
        this.fake5.SetActive(false);
        this.fake6.SetActive(false);
        // In build indices 7, 12 and 17, Enemy1 is left in its current state; in every other level
        // it is activated.
        if ((UnityEngine.Application.loadedLevel == 7) || (UnityEngine.Application.loadedLevel == 12) || (UnityEngine.Application.loadedLevel == 17))
        {
        }
        else
        {
            this.Enemy1.SetActive(true);
        }
    }

    private static bool cameramove;
}
