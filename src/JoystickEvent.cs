using UnityEngine;

/// <summary>
/// On the main camera. While enabled, the joystick turns the hero to the stick's direction and runs
/// it through its CharacterController; letting go makes it stand idle. While the hero climbs, the
/// stick moves it up and down instead.
/// </summary>
public class JoystickEvent : MonoBehaviour {

	public GameObject hero;
	public float speed = 4f;

	void OnEnable () {
		EasyJoystick.On_JoystickMove += On_JoystickMove;
		EasyJoystick.On_JoystickMoveEnd += On_JoystickMoveEnd;
	}

	void OnDisable () {
		EasyJoystick.On_JoystickMove -= On_JoystickMove;
		EasyJoystick.On_JoystickMoveEnd -= On_JoystickMoveEnd;
	}

	void On_JoystickMove (MovingJoystick move) {
		CharacterController controller = hero.GetComponent<CharacterController>();
		if (animationsControl.climb) {
			controller.Move(new Vector3(0, move.joystickAxis.y * speed * Time.deltaTime, 0));
			return;
		}
		hero.transform.rotation = Quaternion.LookRotation(new Vector3(move.joystickAxis.x, 0, move.joystickAxis.y));
		controller.Move(hero.transform.forward * speed * Time.deltaTime);
		hero.GetComponent<Animation>().CrossFade("run");
	}

	void On_JoystickMoveEnd (MovingJoystick move) {
		hero.GetComponent<Animation>().CrossFade("idle");
	}
}
