/// <summary>
/// Tracks the hero's lost lives through the shared static lifecount and shows them by swapping the
/// material on up to seven life markers. Start resets the shared state, and Update reads lifecount
/// every frame and recolours markers life1 through lifeN. When lifecount passes 6, Update disables
/// the controls, sets every heroattack enemykilled flag, and starts the lvlfailed coroutine once.
/// lvlfailed plays the death animation, waits, opens the failure dialog and freezes game time.
/// </summary>
public class herohealth : UnityEngine.MonoBehaviour {
    /// <summary>
    /// Material given to each life marker that counts as lost; markers already using it are simply
    /// reassigned it every frame.
    /// </summary>
    public UnityEngine.Material theNewMaterial;
    public UnityEngine.GameObject life1;
    public UnityEngine.GameObject life2;
    public UnityEngine.GameObject life3;
    public UnityEngine.GameObject life4;
    public UnityEngine.GameObject life5;
    public UnityEngine.GameObject life6;
    public UnityEngine.GameObject life7;
    public UnityEngine.GameObject superman;
    public UnityEngine.GameObject buttons;
    /// <summary>
    /// Static, so its value is shared by every instance and outlives a scene reload; Start clears
    /// it so the failure sequence can run again in a new attempt.
    /// </summary>
    private static bool lifeEnd;
    public UnityEngine.GameObject MainCamera;
    public UnityEngine.GameObject joystick;

    /// <summary>
    /// Runs once per failure, started by name from Update. The 8 second WaitForSeconds uses scaled
    /// time, so it only completes while timeScale is above zero.
    /// </summary>
    private System.Collections.IEnumerator lvlfailed()
    {
        this.buttons.SetActive(false);
        this.superman.GetComponent<UnityEngine.Animation>().CrossFade("dieforward");
        yield return new UnityEngine.WaitForSeconds(8f);
        // Needs a GameDialogs component on this same object, or GetComponent returns null and this
        // call throws.
        this.gameObject.GetComponent<GameDialogs>().Dia_Failed();
        // Freezing time must come after the wait; setting it first would stop the scaled
        // WaitForSeconds from ever finishing.
        UnityEngine.Time.timeScale = 0f;
    }

    private void Start()
    {
        // lifecount is static, so without this reset a reloaded scene would keep the previous
        // attempt's count.
        lifecount = 0;
        lifeEnd = false;
    }

    private void Update()
    {
        // Each branch marks markers 1 to N for lifecount N; for example, 3 recolours life1, life2
        // and life3. A count of 0 or below changes nothing.
        if (lifecount == 1)
        {
            this.life1.gameObject.GetComponent<UnityEngine.Renderer>().material = this.theNewMaterial;
        }
        if (lifecount == 2)
        {
            this.life1.gameObject.GetComponent<UnityEngine.Renderer>().material = this.theNewMaterial;
            this.life2.gameObject.GetComponent<UnityEngine.Renderer>().material = this.theNewMaterial;
        }
        if (lifecount == 3)
        {
            this.life1.gameObject.GetComponent<UnityEngine.Renderer>().material = this.theNewMaterial;
            this.life2.gameObject.GetComponent<UnityEngine.Renderer>().material = this.theNewMaterial;
            this.life3.gameObject.GetComponent<UnityEngine.Renderer>().material = this.theNewMaterial;
        }
        if (lifecount == 4)
        {
            this.life1.gameObject.GetComponent<UnityEngine.Renderer>().material = this.theNewMaterial;
            this.life2.gameObject.GetComponent<UnityEngine.Renderer>().material = this.theNewMaterial;
            this.life3.gameObject.GetComponent<UnityEngine.Renderer>().material = this.theNewMaterial;
            this.life4.gameObject.GetComponent<UnityEngine.Renderer>().material = this.theNewMaterial;
        }
        if (lifecount == 5)
        {
            this.life1.gameObject.GetComponent<UnityEngine.Renderer>().material = this.theNewMaterial;
            this.life2.gameObject.GetComponent<UnityEngine.Renderer>().material = this.theNewMaterial;
            this.life3.gameObject.GetComponent<UnityEngine.Renderer>().material = this.theNewMaterial;
            this.life4.gameObject.GetComponent<UnityEngine.Renderer>().material = this.theNewMaterial;
            this.life5.gameObject.GetComponent<UnityEngine.Renderer>().material = this.theNewMaterial;
        }
        if (lifecount == 6)
        {
            this.life1.gameObject.GetComponent<UnityEngine.Renderer>().material = this.theNewMaterial;
            this.life2.gameObject.GetComponent<UnityEngine.Renderer>().material = this.theNewMaterial;
            this.life3.gameObject.GetComponent<UnityEngine.Renderer>().material = this.theNewMaterial;
            this.life4.gameObject.GetComponent<UnityEngine.Renderer>().material = this.theNewMaterial;
            this.life5.gameObject.GetComponent<UnityEngine.Renderer>().material = this.theNewMaterial;
            this.life6.gameObject.GetComponent<UnityEngine.Renderer>().material = this.theNewMaterial;
        }
        // Any count of 7 or more marks all seven markers and hides the buttons and joystick on
        // every frame it stays that high.
        if (lifecount > 6)
        {
            this.buttons.SetActive(false);
            this.joystick.SetActive(false);
            this.life1.gameObject.GetComponent<UnityEngine.Renderer>().material = this.theNewMaterial;
            this.life2.gameObject.GetComponent<UnityEngine.Renderer>().material = this.theNewMaterial;
            this.life3.gameObject.GetComponent<UnityEngine.Renderer>().material = this.theNewMaterial;
            this.life4.gameObject.GetComponent<UnityEngine.Renderer>().material = this.theNewMaterial;
            this.life5.gameObject.GetComponent<UnityEngine.Renderer>().material = this.theNewMaterial;
            this.life6.gameObject.GetComponent<UnityEngine.Renderer>().material = this.theNewMaterial;
            this.life7.gameObject.GetComponent<UnityEngine.Renderer>().material = this.theNewMaterial;
            // lifeEnd makes this block run on only the first frame past 6, so the coroutine is not
            // restarted every frame.
            if (!lifeEnd)
            {
                heroattack.enemykilled1 = true;
                heroattack.enemykilled2 = true;
                heroattack.enemykilled3 = true;
                heroattack.enemykilled4 = true;
                heroattack.enemykilled5 = true;
                heroattack.enemykilled6 = true;
                heroattack.enemykilled7 = true;
                heroattack.enemykilled8 = true;
                heroattack.enemykilled9 = true;
                heroattack.enemykilled10 = true;
                lifeEnd = true;
                // Started by its string name, so renaming lvlfailed without changing this string
                // means the coroutine is never found.
                base.StartCoroutine("lvlfailed");
            }
        }
    }

    /// <summary>
    /// Shared static counter; in this class it is only reset in Start and read in Update.
    /// </summary>
    public static int lifecount;
}
