// The Unity player's part for the scripts in src/: builds the garage scene and wires the
// inspector's fields, runs the frame loop and turns lines of standard input into clicks and keys.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

public class Scene
{
	public Dictionary<string, GameObject> objects = new Dictionary<string, GameObject>();
	private List<MonoBehaviour> scripts = new List<MonoBehaviour>();
	private Garaze garaze;

	// Loads the scene in place of any earlier one and calls Start on every script.
	public Scene()
	{
		Physics.colliders.Clear();
		Application.loadedLevelName = null;
		garaze = Script<Garaze>("Garaze");
		garaze.Cars = Objects("Cars", 5, false);
		garaze.Select_but_car = Objects("Select_but_car", 2, true);
		garaze.back_menu = Object("back_menu", true);
		garaze.buy_car = Object("buy_car", true);
		garaze.select_car_m = Object("select_car_m", false);
		garaze.Active_car = Object("Active_car", true);
		garaze.Price_car = Objects("Price_car", 4, false);
		garaze.MONEY_GUI_TEXT = Object("MONEY_GUI_TEXT", false).AddComponent<GUIText>();
		var camera = Script<MODE_CAMERA>("MODE_CAMERA");
		camera.Camera_button = Object("Camera_button", true);
		camera.Camera_PIVOT_ENTITY = Object("Camera_PIVOT_ENTITY", false);
		var camera2 = Script<MODE_CAMERA2>("MODE_CAMERA2");
		camera2.Camera_button = Object("Camera_button2", true);
		camera2.Camera_PIVOT_ENTITY = Object("Camera_PIVOT_ENTITY2", false);
		var camera3 = Script<MODE_CAMERA3>("MODE_CAMERA3");
		camera3.Camera_button = Object("Camera_button3", true);
		camera3.Camera_PIVOT_ENTITY = Object("Camera_PIVOT_ENTITY3", false);
		Send("Start");
	}

	private T Script<T>(string name) where T : MonoBehaviour, new()
	{
		var script = Object(name, false).AddComponent<T>();
		scripts.Add(script);
		return script;
	}

	// Each object stands at its own place, so that a click finds one object alone.
	private GameObject Object(string name, bool button)
	{
		var gameObject = new GameObject(name);
		gameObject.transform.localPosition = new Vector3(2 * objects.Count, 0, 0);
		if (button)
		{
			gameObject.AddComponent<Collider>();
		}
		objects[name] = gameObject;
		return gameObject;
	}

	private GameObject[] Objects(string name, int count, bool buttons)
	{
		return Enumerable.Range(0, count).Select(i => Object(name + i, buttons)).ToArray();
	}

	private void Send(string message)
	{
		foreach (var script in scripts)
		{
			script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(script, null);
		}
	}

	public void Frame()
	{
		Send("Update");
		Send("OnGUI");
	}

	// Presses the mouse over the object in one frame and releases it in the next.
	public void Click(string name)
	{
		Input.mousePosition = objects[name].transform.localPosition;
		Input.mouseHeld = true;
		Frame();
		Input.mouseHeld = false;
		Input.mouseReleased = true;
		Frame();
		Input.mouseReleased = false;
	}

	public void Key(KeyCode key)
	{
		Input.keyReleased = key;
		Frame();
		Input.keyReleased = null;
	}

	public string State()
	{
		var shown = garaze.Cars.Concat(garaze.Price_car).Concat(new[] { garaze.buy_car, garaze.Active_car, garaze.select_car_m }).Where(o => o.activeSelf);
		return "money " + garaze.MONEY_GUI_TEXT.text + "; Select_Car " + Garaze.Select_Car + "; shown " + string.Join(" ", shown.Select(o => o.name))
			+ "; camera modes " + MODE_CAMERA.CAMERA_MODE1 + " " + MODE_CAMERA2.CAMERA_MODE2 + " " + MODE_CAMERA3.CAMERA_MODE3;
	}
}

public static class Program
{
	// Reads "click NAME" and "key S" lines; after each one prints the state, or the level asked for.
	public static void Main()
	{
		var scene = new Scene();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			var words = line.Split(' ');
			if (words[0] == "click")
			{
				scene.Click(words[1]);
			}
			if (words[0] == "key")
			{
				scene.Key(Enum.Parse<KeyCode>(words[1]));
			}
			if (Application.loadedLevelName != null)
			{
				Console.WriteLine(Application.loadedLevelName);
				return;
			}
			Console.WriteLine(scene.State());
		}
	}
}
