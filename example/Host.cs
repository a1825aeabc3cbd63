// The start: plays the Unity host's part. It builds the scene, reads the player's commands from
// standard input, one a line, plays them through the engine stand-in's frames (30 a second) and prints
// after each what the screen shows.
using System;
using System.Linq;
using UnityEngine;

public static class Host
{
	/// <summary>
	/// One engine frame; wait rounds its seconds to whole frames, e.g. 0.6 s is 18 frames and 0.01
	/// s is none.
	/// </summary>
	const float FRAME = 1 / 30f;
	static Levels.LevelType _levelType;
	static MainManager _manager;

	public static void Main(string[] args)
	{
		// The optional first argument names the level in any letter case; each target line printed
		// next shows the screen point that a tap command takes as it stands.
		Start(args.Length > 0 ? Enum.Parse<Levels.LevelType>(args[0], true) : Levels.LevelType.SUMMER);
		foreach (ShootableBehaviour target in GameObject.scene.Where(o => o.active).Select(o => o.GetComponent<ShootableBehaviour>()).Where(t => t != null))
			Console.WriteLine(target.gameObject.name + " at " + OnScreen(target.gameObject) + ", " + target._points + " points");
		string line;
		while ((line = Console.ReadLine()) != null)
			Command(line);
	}

	public static MainManager Start(Levels.LevelType levelType)
	{
		_levelType = levelType;
		return _manager = GameScene.Load(levelType);
	}

	public static string OnScreen(GameObject gameObject)
	{
		// E.g. balloonRed at x -4, y 2, with the camera at x 0, comes out as 208 336, at 48 pixels
		// a unit.
		Vector3 position = Camera.main.WorldToScreenPoint(gameObject.transform.position);
		return position.x.ToString("0") + " " + position.y.ToString("0");
	}

	public static void Command(string line)
	{
		// Extra spaces are dropped; an empty line has no words[0] and is caught below as
		// unreadable.
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		try
		{
			switch (words[0])
			{
				case "wait":
					for (int frames = (int)Math.Round(float.Parse(words[1]) / FRAME); frames > 0; frames--)
						Engine.PlayFrame(FRAME);
					break;
				// The button goes down in one frame and up in the next, the frame in which
				// GUI.Button reports a click.
				case "tap":
					Mouse(true, float.Parse(words[1]), float.Parse(words[2]));
					Mouse(false, float.Parse(words[1]), float.Parse(words[2]));
					break;
				case "touch":
					// The engine empties the touch list after every frame, so the Ended frame
					// needs it set again.
					foreach (TouchPhase phase in new[] { TouchPhase.Began, TouchPhase.Ended })
					{
						Input.touches = new[] { new Touch { fingerId = int.Parse(words[1]), phase = phase, position = new Vector2(float.Parse(words[2]), float.Parse(words[3])) } };
						Engine.PlayFrame(FRAME);
					}
					break;
				case "drag":
					float from = float.Parse(words[1]), to = float.Parse(words[2]), y = float.Parse(words[3]);
					// Six held frames move in fifths, e.g. drag 600 200 240 holds at 600, 520,
					// 440, 360, 280 and 200; a seventh frame releases at 200.
					for (int step = 0; step <= 5; step++)
						Mouse(true, from + (to - from) * step / 5, y);
					Mouse(false, to, y);
					break;
				case "back":
					Input.keyDown = KeyCode.Escape;
					Engine.PlayFrame(FRAME);
					break;
				case "swipe":
					// No frame is played; the swipe starts at the last mouse point.
					FingerGestures.Swipe(Input.mousePosition, Enum.Parse<FingerGestures.SwipeDirection>(words[1], true));
					break;
				case "press":
					// Only a public method of MainManager passes; nothing is sent once another
					// scene has replaced the manager.
					if (typeof(MainManager).GetMethod(words[1]) == null)
						throw new FormatException();
					if (GameObject.scene.Contains(_manager.gameObject))
						_manager.SendMessage(words[1]);
					break;
				case "name":
					// The name is the trimmed line past its first five characters, spaces kept; a
					// bare name is too short and is caught below.
					EtceteraAndroidManager.AnswerPrompt(line.Trim().Substring(5));
					break;
				case "cancel":
					EtceteraAndroidManager.AnswerPrompt(null);
					break;
				default:
					throw new FormatException();
			}
		}
		catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException)
		{
			Console.WriteLine("can't read: " + line);
			return;
		}
		// Retry loads the level's scene again.
		if (Application.loadedLevelName == Levels.GetLevel(_levelType)._unityscene && GameObject.scene.Count == 0)
		{
			// LoadLevel has already emptied the scene, so Build alone rebuilds it; the frame then
			// wakes the new behaviours.
			_manager = GameScene.Build(_levelType);
			Engine.PlayFrame(FRAME);
		}
		Console.WriteLine(Status());
	}

	static void Mouse(bool held, float x, float y)
	{
		Input.mouseHeld = held;
		Input.mousePosition = new Vector3(x, y, 0);
		Engine.PlayFrame(FRAME);
	}

	static string Status()
	{
		MainManager manager = _manager;
		// After another scene is loaded, only that scene's name is shown.
		if (!GameObject.scene.Contains(manager.gameObject))
			return "scene " + Application.loadedLevelName;
		string status = "clock " + manager._timerText.Text + " | points " + manager._pointsText.Text + " | camera x " + Camera.main.transform.position.x.ToString("0.00");
		if (manager._getReadyText.active)
			status += " | banner " + manager._getReadyText.GetComponent<SpriteText>().Text.Replace("\n", "\\n");
		if (manager._bossChicken.active)
			status += " | boss at " + OnScreen(manager._bossChicken);
		if (manager._pauseMenu.active)
			status += " | pause menu";
		if (manager._finishMenu.active)
			status += " | finish menu: " + manager._finishPoints.Text + " points, " + manager._gameOverText.Text + " | name " + manager._nameField.Text;
		return status;
	}
}
