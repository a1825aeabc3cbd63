using UnityEngine;

// The behaviour of the highscore scene, which is not part of this code: MainManager hands it the entry
// to add there.
public class HighscoreBehaviour : MonoBehaviour
{
	// 1 publish, 2 continue
	public static int _action;
	public static string _nameToAdd;
	public static Levels.LevelType _levelTypeToAdd;
	public static string _scoreToAdd;
}
