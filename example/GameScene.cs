// The game scene, built in code as the Unity scene holds it (the art is blank): the cameras, the
// MainManager with every field wired, the Gun, the level's backdrop and a handful of targets.
using System;
using System.Reflection;
using UnityEngine;

public static class GameScene
{
	// Loads the level's scene, as Unity does at the start, and builds it.
	public static MainManager Load(Levels.LevelType levelType)
	{
		Time.timeScale = 1;
		Application.LoadLevel(Levels.GetLevel(levelType)._unityscene);
		return Build(levelType);
	}

	public static MainManager Build(Levels.LevelType levelType)
	{
		GameObject mainCamera = new GameObject("mainCamera") { tag = "MainCamera" };
		mainCamera.transform.position = new Vector3(0, 0, -10);
		mainCamera.AddComponent<Camera>();
		mainCamera.AddComponent<CameraBehaviour>();

		MainManager manager = new GameObject("mainManager").AddComponent<MainManager>();
		manager._levelType = levelType;
		manager.noIntro = false;
		manager._eggsLeft = 3;
		bool easter = levelType == Levels.LevelType.EASTER;
		manager._bossChicken = Shootable(manager, "boss", easter ? "OnBossShot" : "OnBossShipShot", 100, new Vector3(6, 0, 30));
		manager._bossChicken.active = false;
		Wire(manager);
		manager._gun._guiCamera = manager._guiCamera;
		Wire(manager._gun);
		manager._levelMusic.gameObject.AddComponent<AudioSource>();
		manager._levelFinalMusic.gameObject.AddComponent<AudioSource>();
		Collider("pauseButton", manager._guiCamera.transform.position + new Vector3(7.5f, 4, 10), 0.5f);

		Shootable(manager, "balloonRed", "OnBalloonRedShot", 10, new Vector3(-4, 2, 20));
		Shootable(manager, "can", "OnCanShot", 20, new Vector3(-4, 2, 40));
		Shootable(manager, "bird", "OnBirdShot", 50, new Vector3(5, 3, 160));
		Shootable(manager, "bees", "OnBeesShot", -20, new Vector3(0, -3, 20));
		for (int i = 0; i < manager._eggsLeft; i++)
			Shootable(manager, (easter ? "egg" : "barrel") + i, easter ? "OnEggShot" : "OnBarrelShot", 10, new Vector3(-2 + 2 * i, 0, 30));
		// In front of the targets: the gun passes over it.
		Collider("TestLevel", new Vector3(0, 0, 5), 12);
		return manager;
	}

	// Gives each unset field of an engine type an object named after the field: a GameObject with a
	// text (as the banner and the points popups need), a component on a GameObject of its own, four
	// inactive ones for an array of components (the emitters), or a blank asset. Each new GameObject
	// lies far from the level and from the others.
	static void Wire(MonoBehaviour behaviour)
	{
		foreach (FieldInfo field in behaviour.GetType().GetFields())
		{
			string name = field.Name.TrimStart('_');
			Type type = field.FieldType;
			if (field.GetValue(behaviour) != null)
				continue;
			if (type == typeof(GameObject))
				field.SetValue(behaviour, Place(name, typeof(SpriteText)).gameObject);
			else if (type.IsSubclassOf(typeof(Component)))
				field.SetValue(behaviour, Place(name, type));
			else if (type.IsArray)
			{
				Type element = type.GetElementType();
				bool component = element.IsSubclassOf(typeof(Component));
				Array items = Array.CreateInstance(element, component ? 4 : 1);
				for (int i = 0; i < items.Length; i++)
					items.SetValue(component ? Place(name + i, element, false) : Asset(element, name), i);
				field.SetValue(behaviour, items);
			}
			else if (type.IsSubclassOf(typeof(UnityEngine.Object)))
				field.SetValue(behaviour, Asset(type, name));
		}
	}

	static Component Place(string name, Type type, bool active = true)
	{
		GameObject gameObject = new GameObject(name) { active = active };
		gameObject.transform.position = new Vector3(1000 + 100 * GameObject.scene.Count, 0, 0);
		return gameObject.AddComponent(type);
	}

	static UnityEngine.Object Asset(Type type, string name)
	{
		UnityEngine.Object asset = (UnityEngine.Object)Activator.CreateInstance(type);
		asset.name = name;
		return asset;
	}

	static GameObject Collider(string name, Vector3 position, float radius)
	{
		GameObject gameObject = new GameObject(name);
		gameObject.transform.position = position;
		gameObject.AddComponent<Collider>().radius = radius;
		return gameObject;
	}

	static GameObject Shootable(MainManager manager, string name, string shotMessage, int points, Vector3 position)
	{
		ShootableBehaviour target = Collider(name, position, 0.5f).AddComponent<ShootableBehaviour>();
		target._mainManager = manager;
		target._shotMessage = shotMessage;
		target._points = points;
		return target.gameObject;
	}
}
