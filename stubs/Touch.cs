// Stand-in for the touch-controls plug-in (joystick, buttons, touch gestures), global namespace as
// the scripts name it. No touch screen: the host moves the joystick with On_Manual and touches
// with Input.Click.
using System;
using UnityEngine;

/// <summary>What a joystick event carries: the stick's axis, x right and y up, each -1 to 1.</summary>
public class MovingJoystick
{
    public Vector2 joystickAxis;
}

/// <summary>Raises its static move events each frame its axis is not zero, and move-end when it returns to zero.</summary>
public class EasyJoystick : MonoBehaviour
{
    public static event Action<MovingJoystick> On_JoystickMove;
    public static event Action<MovingJoystick> On_JoystickMoveEnd;
    public bool visible = true;
    private Vector2 axis;
    private bool moving;

    internal static void ClearEvents() { On_JoystickMove = null; On_JoystickMoveEnd = null; }

    public void On_Manual(Vector2 movement) { axis = movement; }

    private void Update()
    {
        if (axis != Vector2.zero)
        {
            moving = true;
            if (On_JoystickMove != null) On_JoystickMove(new MovingJoystick { joystickAxis = axis });
        }
        else if (moving)
        {
            moving = false;
            if (On_JoystickMoveEnd != null) On_JoystickMoveEnd(new MovingJoystick { joystickAxis = axis });
        }
    }
}

/// <summary>Raises On_ButtonUp with its name when the pointer is released over its collider.</summary>
public class EasyButton : MonoBehaviour
{
    public delegate void ButtonUpHandler(string buttonName);
    public static event ButtonUpHandler On_ButtonUp;

    internal static void ClearEvents() { On_ButtonUp = null; }

    private void Update()
    {
        if (Input.GetMouseButtonUp(0) && Camera.main != null && Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out RaycastHit hit)
            && hit.collider.gameObject == gameObject && On_ButtonUp != null)
            On_ButtonUp(name);
    }
}

/// <summary>What a touch carries: the object under the pointer, or null.</summary>
public class Gesture
{
    public GameObject pickObject;
}

/// <summary>Raises On_TouchStart when the pointer goes down.</summary>
public class EasyTouch : MonoBehaviour
{
    public delegate void TouchStartHandler(Gesture gesture);
    public static event TouchStartHandler On_TouchStart;

    internal static void ClearEvents() { On_TouchStart = null; }

    private void Update()
    {
        if (!Input.GetMouseButtonDown(0) || On_TouchStart == null) return;
        var gesture = new Gesture();
        if (Camera.main != null && Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out RaycastHit hit))
            gesture.pickObject = hit.collider.gameObject;
        On_TouchStart(gesture);
    }
}
