// Stand-in for the FingerGestures plug-in: the swipe directions alone; the host (example/) plays the
// gesture by calling the handler.
public class FingerGestures
{
	public enum SwipeDirection { RIGHT, LEFT }
}
