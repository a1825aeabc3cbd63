public static class Levels
{
	public enum LevelType
	{
		SUMMER,
		EASTER
	}
	
	// One entry a LevelType, in its order: the level's scene and its four score thresholds.
	private static LevelSettings[] _levels = new LevelSettings[]
	{
		new LevelSettings("summerScene", 100, 200, 300, 400),
		new LevelSettings("easterScene", 150, 250, 350, 450)
	};
	
	public static LevelSettings GetLevel(LevelType levelType)
	{
		return _levels[(int)levelType];
	}
	
	public static LevelSettings[] GetLevels()
	{
		return _levels;
	}
}
