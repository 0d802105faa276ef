using UnityEngine;

public class Bullet : MonoBehaviour
{
    private float startTime;

    private void Start()
    {
        startTime = Time.realtimeSinceStartup;
    }

    private void Update()
    {
        // Lifetime uses unscaled real time, while movement scales with deltaTime: about 1.6 units
        // at normal speed.
        if (Time.realtimeSinceStartup - startTime < 2f)
        {
            transform.Translate(new Vector3(0f, 0f, 1f) * 0.8f * Time.deltaTime);
        }
        else
        {
            Destroy(gameObject);
        }
    }
}
