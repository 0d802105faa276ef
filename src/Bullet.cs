/*
 * Moves the object forward each frame, then destroys it after two seconds.
 */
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
        // Real time ignores Time.timeScale, unlike the movement's deltaTime.
        if (Time.realtimeSinceStartup - startTime < 2f)
        {
            transform.Translate(Vector3.forward * 0.8f * Time.deltaTime);
        }
        else
        {
            Destroy(gameObject);
        }
    }
}
