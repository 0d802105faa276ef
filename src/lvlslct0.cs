/// <summary>
/// Loads a level when the player clicks a story object in the level selector. Each frame it casts a
/// ray from the main camera through the mouse position, and on a left click it loads the build
/// index that matches the name of the hit collider.
/// </summary>
public class lvlslct0 : UnityEngine.MonoBehaviour {
    private UnityEngine.Ray ray;
    private UnityEngine.RaycastHit hit;
    public UnityEngine.GameObject story1;
    public UnityEngine.GameObject story2;
    public UnityEngine.GameObject story3;

    private void Start()
    {
    }

    private void Update()
    {
        // Requires a camera tagged MainCamera; a ray is built every frame even without a click.
        this.ray = UnityEngine.Camera.main.ScreenPointToRay(UnityEngine.Input.mousePosition);
        if (UnityEngine.Physics.Raycast(this.ray, out this.hit))
        {
            if (UnityEngine.Input.GetMouseButtonDown(0))
            {
                UnityEngine.Debug.Log(this.hit.collider.name);
                // Matches on the collider's object name: story1 loads build index 2, story2 loads
                // 18 and story3 loads 19. Any other name does nothing.
                if (this.hit.collider.name == "story1")
                {
                    UnityEngine.Application.LoadLevel(2);
                }
                if (this.hit.collider.name == "story2")
                {
                    UnityEngine.Application.LoadLevel(18);
                }
                if (this.hit.collider.name == "story3")
                {
                    UnityEngine.Application.LoadLevel(19);
                }
            }
        }
    }
}
