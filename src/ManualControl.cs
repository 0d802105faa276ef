/*
 * On the Windows player only, hides the assigned joystick and feeds it the Horizontal and Vertical
 * input axes each frame.
 */
using UnityEngine;

public class ManualControl : MonoBehaviour
{
    public EasyJoystick Joystick;

    private void Update()
    {
        if (Application.platform == RuntimePlatform.WindowsPlayer && Joystick != null)
        {
            this.Joystick.visible = false;
            this.Joystick.On_Manual(new Vector2(Input.GetAxis("Horizontal"), Input.GetAxis("Vertical")));
        }
    }
}
