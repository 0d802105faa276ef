/*
 * While enabled, any touch that picks an object destroys it and spawns the enemy prefab at a
 * random point along the top of the screen.
 */
using System;
using UnityEngine;

public class Monster : MonoBehaviour
{
    public GameObject enemy;

    private void OnEnable()
    {
        EasyTouch.On_TouchStart += On_TouchStart;
    }

    private void OnDisable()
    {
        EasyTouch.On_TouchStart -= On_TouchStart;
    }

    private void On_TouchStart(Gesture gesture)
    {
        if (gesture.pickObject != null)
        {
            Destroy(gesture.pickObject);
            CreateMonster();
        }
    }

    private void CreateMonster()
    {
        if (enemy != null)
        {
            // Depth is twice the near clip plane, so the spawn sits just in front of the camera.
            Instantiate(enemy, Camera.main.ScreenToWorldPoint(new Vector3(UnityEngine.Random.Range(0, Screen.width), Screen.height, Camera.main.nearClipPlane * 2f)), Quaternion.identity);
        }
    }
}
