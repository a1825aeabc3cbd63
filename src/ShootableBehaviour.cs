using UnityEngine;

public class ShootableBehaviour : MonoBehaviour
{
	public MainManager _mainManager;
	public int _points = 10;
	
	// The MainManager's handler of this target, e.g. "OnEggShot".
	public string _shotMessage = "OnBalloonRedShot";
	
	public void GetShot(Vector3 point)
	{
		_mainManager.LaunchPoints(point, _points);
		_mainManager.SendMessage(_shotMessage, point);
		
		gameObject.SetActiveRecursively(false);
	}
}
