/// <summary>
/// Component exposing two scene object slots for the Inspector, with empty Start and Update hooks.
/// </summary>
public class levelStart1 : UnityEngine.MonoBehaviour {
    public UnityEngine.GameObject police1;
    public UnityEngine.GameObject fakerebots;

    private void Start()
    {
    }

    private void Update()
    {
    }
}
