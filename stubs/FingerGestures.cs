// Stand-in for the FingerGestures plug-in: the swipe directions, and the event of a swipe, which the
// host (example/) raises where the plug-in would recognize one.
using UnityEngine;

public class FingerGestures
{
	public enum SwipeDirection { RIGHT, LEFT }

	public delegate void SwipeHandler(int fingerIndex, Vector2 startPos, SwipeDirection direction, float velocity);
	public static event SwipeHandler OnFingerSwipe;

	public static void Swipe(Vector2 startPos, SwipeDirection direction)
	{
		OnFingerSwipe?.Invoke(0, startPos, direction, 1);
	}
}
