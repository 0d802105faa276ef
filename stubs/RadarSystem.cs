// Stand-in for the hero's radar overlay: a display the scripts only enable and disable.
public class RadarSystem : UnityEngine.MonoBehaviour { }
