using UnityEngine;

public class VolumeControllerBehaviour : MonoBehaviour
{
	// Full volume until the menus' volume control, not part of this code, sets it.
	public static float _soundVolume = 1;
}
