/*
 * Listens for EasyButton releases and loads the StartMenu scene when the released button's name
 * matches this object's name.
 */
using UnityEngine;

public class ExitButton : MonoBehaviour
{
    private void OnEnable()
    {
        EasyButton.On_ButtonUp += On_ButtonUp;
    }

    private void OnDisable()
    {
        EasyButton.On_ButtonUp -= On_ButtonUp;
    }

    private void OnDestroy()
    {
        EasyButton.On_ButtonUp -= On_ButtonUp;
    }

    private void On_ButtonUp(string buttonName)
    {
        if (buttonName == name)
            Application.LoadLevel("StartMenu");
    }
}
