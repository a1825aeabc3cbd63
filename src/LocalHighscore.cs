/*
 * Keeps each level's best ten entries in memory, best first, and copies them to and from
 * PlayerPrefs under keys built from the level's scene name, e.g. summerScene_count,
 * summerScene_name0 and summerScene_points0. LoadAllHighscores must run first, since AddEntry
 * looks the list up by key and a scene it did not load throws KeyNotFoundException.
 */
using System.Collections.Generic;

using UnityEngine;

public class LocalHighscore
{
	public const int MAX_ENTRIES = 10;
	
	private class Entry
	{
		public string _name;
		public int _points;
	}
	
	// The list of each level, best first, by the level's scene.
	private Dictionary<string, List<Entry>> _highscores = new Dictionary<string, List<Entry>>();
	
	public void LoadAllHighscores(LevelSettings[] levels)
	{
		foreach(LevelSettings level in levels)
		{
			List<Entry> entries = new List<Entry>();
			int count = PlayerPrefs.GetInt(level._unityscene + "_count", 0);
			
			for(int i = 0; i < count; ++i)
			{
				Entry entry = new Entry();
				entry._name = PlayerPrefs.GetString(level._unityscene + "_name" + i, string.Empty);
				entry._points = PlayerPrefs.GetInt(level._unityscene + "_points" + i, 0);
				entries.Add(entry);
			}
			
			_highscores[level._unityscene] = entries;
		}
	}
	
	public void AddEntry(string unityscene, string name, int points)
	{
		List<Entry> entries = _highscores[unityscene];
		
		int rank = 0;
		// A new score goes after every entry with as many or more points, so on a tie the older
		// entry stays ahead; e.g. adding 5 to 11 down to 2 stops at rank 7, just after the old 5.
		while(rank < entries.Count && entries[rank]._points >= points)
		{
			rank++;
		}
		
		Entry entry = new Entry();
		entry._name = name;
		entry._points = points;
		entries.Insert(rank, entry);
		
		// Only one entry can be over the limit after a single insert, so dropping index 10 brings
		// the list back to ten.
		if(entries.Count > MAX_ENTRIES)
		{
			entries.RemoveAt(MAX_ENTRIES);
		}
	}
	
	public void SaveAllHighscore()
	{
		foreach(KeyValuePair<string, List<Entry>> highscore in _highscores)
		{
			PlayerPrefs.SetInt(highscore.Key + "_count", highscore.Value.Count);
			
			for(int i = 0; i < highscore.Value.Count; ++i)
			{
				PlayerPrefs.SetString(highscore.Key + "_name" + i, highscore.Value[i]._name);
				PlayerPrefs.SetInt(highscore.Key + "_points" + i, highscore.Value[i]._points);
			}
		}
	}
}
