/// <summary>
/// Holds a level's scene name, which also keys its highscores, and the four score thresholds that
/// Levels gives in rising order.
/// </summary>
public class LevelSettings
{
	public string _unityscene;
	
	public int _scoreUnlock;
	public int _scoreBronze;
	public int _scoreSilber;
	public int _scoreGold;
	
	public LevelSettings(string unityscene, int scoreUnlock, int scoreBronze, int scoreSilber, int scoreGold)
	{
		_unityscene = unityscene;
		_scoreUnlock = scoreUnlock;
		_scoreBronze = scoreBronze;
		_scoreSilber = scoreSilber;
		_scoreGold = scoreGold;
	}
}
