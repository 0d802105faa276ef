/// <summary>
/// Drives a timed level intro. Start clears the shared cameramove flag and launches the lvlstart
/// coroutine, which steps through the scripted sequence. Once lvlstart sets cameramove, Update
/// glides clone and cameraCube toward heroCube3 each frame. The sequence ends by handing control to
/// the player.
/// </summary>
public class levlstart : UnityEngine.MonoBehaviour {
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
    public UnityEngine.GameObject clone;
    public UnityEngine.GameObject chunks;
    /// <summary>
    /// Movement speed in units per second for the intro glide.
    /// </summary>
    private float speed = 10f;

    private void Start()
    {
        cameramove = false;
        // The coroutine is found by its string name, so it must match the lvlstart method exactly.
        base.StartCoroutine("lvlstart");
    }

    private void Update()
    {
        // Scales speed by frame time; at 10 units per second and a 0.02 s frame, each object moves
        // 0.2 units and MoveTowards stops exactly on the target without overshooting.
        float step = this.speed * UnityEngine.Time.deltaTime;
        if (cameramove)
        {
            this.clone.transform.position = UnityEngine.Vector3.MoveTowards(this.clone.transform.position, this.heroCube3.transform.position, step);
            this.cameraCube.transform.position = UnityEngine.Vector3.MoveTowards(this.cameraCube.transform.position, this.heroCube3.transform.position, step);
        }
    }

    /// <summary>
    /// Timeline is 2 + 3 + 10 + 10 + 5 = 30 seconds of scaled time before the player gets control.
    /// </summary>
    private System.Collections.IEnumerator lvlstart()
    {
        yield return new UnityEngine.WaitForSeconds(2f);
        this.Gangster1.gameObject.GetComponent<UnityEngine.Animation>().enabled = true;
        this.Gangster1.GetComponent<UnityEngine.Animation>().CrossFade("attack2");
        yield return new UnityEngine.WaitForSeconds(3f);
        this.cameraCube.gameObject.GetComponent<rotationCam>().enabled = false;
        this.cameraCube.gameObject.GetComponent<chartercam>().enabled = true;
        yield return new UnityEngine.WaitForSeconds(10f);
        // Snaps the camera rig to the cameracube2 pose just before the glide toward heroCube3
        // begins.
        this.cameraCube.transform.position = this.cameracube2.transform.position;
        this.cameraCube.transform.rotation = this.cameracube2.transform.rotation;
        this.cameraCube.gameObject.GetComponent<rotationCam>().enabled = false;
        cameramove = true;
        this.hero.SetActive(true);
        yield return new UnityEngine.WaitForSeconds(10f);
        UnityEngine.MonoBehaviour.print("camON");
        this.cameraCube.gameObject.GetComponent<rotationCam>().enabled = true;
        yield return new UnityEngine.WaitForSeconds(5f);
        // Invokes f_herostart on mainCamera2 and its parent objects.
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
        this.Enemy1.SetActive(true);
    }

    /// <summary>
    /// Static, so it is shared by every levlstart instance and persists across scene loads until
    /// Start clears it.
    /// </summary>
    private static bool cameramove;
}
