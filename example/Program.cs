using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The host's part: starts the game at the main menu and takes a player's commands, one a line. After
/// each it prints what the player now sees: the lines of show that went (-) and came (+).
/// </summary>
public static class Program
{
	// Each slider and the handler that its change calls.
	static readonly Dictionary<string, string> sliderHandlers = new Dictionary<string, string>
	{
		{ "MusicSlider", "OnClickMusicSlider" },
		{ "GearSlider", "OnClickGear" },
	};
	static Vector2 pointer;

	public static void Main()
	{
		Scenes.Open("MainMenu");
		Console.WriteLine(Show());
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null)
		{
			if (line.Trim() == "show")
			{
				Console.WriteLine(Show());
				continue;
			}
			var before = Show().Split('\n');
			string error = Do(line);
			if (error != null)
				Console.WriteLine(error);
			var after = Show().Split('\n');
			foreach (var gone in before.Except(after))
				Console.WriteLine("- " + gone);
			foreach (var came in after.Except(before))
				Console.WriteLine("+ " + came);
		}
	}

	/// <summary>
	/// Carries out one command, then runs a frame (wait runs its own); says what was wrong with it,
	/// or null. A command that is wrong changes nothing.
	/// </summary>
	public static string Do(string line)
	{
		var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		float x = 0, y = 0;
		string error = (words.FirstOrDefault(), words.Length) switch
		{
			("click", 2) => Click(words[1]),
			("set", 3) when float.TryParse(words[2], out x) => Set(words[1], x),
			("wait", 2) when float.TryParse(words[1], out x) => null,
			("press" or "drag", 3) when float.TryParse(words[1], out x) && float.TryParse(words[2], out y) => Touch(words[0], new Vector2(x, y)),
			("release", 1) => Touch(words[0], pointer),
			("enter", 2) => Enter(words[1]),
			("hit", 2) => Hit(words[1], "Player"),
			("hit", 3) when words[2] == "tyre" => Hit(words[1], "CarTyre"),
			_ => "unknown command: " + line,
		};
		if (error == null)
			Engine.Run(words[0] == "wait" ? x : Engine.step);
		return error;
	}

	// A button press: the public method of that name on the scene's active behaviour that has it.
	static string Click(string method)
	{
		foreach (var behaviour in UnityEngine.Object.FindObjectsOfType<MonoBehaviour>())
		{
			var handler = behaviour.GetType().GetMethod(method, Type.EmptyTypes);
			if (handler != null)
			{
				handler.Invoke(behaviour, null);
				return null;
			}
		}
		return "no button calls " + method + " here";
	}

	static string Set(string name, float value)
	{
		var slider = GameObject.Find(name)?.GetComponent<Slider>();
		if (!slider || !sliderHandlers.ContainsKey(name))
			return "no slider " + name + " here";
		slider.value = value;
		return Click(sliderHandlers[name]);
	}

	// A touch on the steering wheel reaches it only while it is enabled, as through the event system.
	static string Touch(string kind, Vector2 position)
	{
		var wheel = GameObject.FindWithTag("SteeringWheel")?.GetComponent<Direction>();
		if (!wheel)
			return "no steering wheel here";
		pointer = position;
		var eventData = new PointerEventData { position = position };
		if (!wheel.isActiveAndEnabled)
			return null;
		if (kind == "press")
			wheel.OnPointerDown(eventData);
		else if (kind == "drag")
			wheel.OnDrag(eventData);
		else
			wheel.OnPointerUp(eventData);
		return null;
	}

	// The truck drives to the trigger; both get OnTriggerEnter unless its collider is off.
	static string Enter(string name)
	{
		var truck = GameObject.FindWithTag("Player");
		var trigger = GameObject.Find(name);
		if (!truck || !trigger)
			return "no truck, or no " + name + " here";
		truck.transform.position = trigger.transform.position;
		var collider = trigger.GetComponent<Collider>();
		if (collider && collider.enabled)
		{
			truck.SendMessage("OnTriggerEnter", collider);
			trigger.SendMessage("OnTriggerEnter", truck.GetComponent<Collider>());
		}
		return null;
	}

	// The truck's body, or its tyre, strikes the object.
	static string Hit(string name, string strikerTag)
	{
		var striker = GameObject.FindWithTag(strikerTag);
		var struck = GameObject.Find(name);
		if (!striker || !struck)
			return "no truck, or no " + name + " here";
		struck.SendMessage("OnCollisionEnter", new Collision(striker));
		striker.SendMessage("OnCollisionEnter", new Collision(struck));
		return null;
	}

	/// <summary>
	/// The scene's name, then each active object with its position, its turn and its components' state.
	/// </summary>
	public static string Show()
	{
		return SceneManager.GetActiveScene().name + "\n" + string.Join("\n", Engine.ActiveObjects().Select(o =>
			o.name + " " + o.transform.position + " turned " + o.transform.eulerAngles + ": " + string.Join(", ", o.GetComponents<Component>().Skip(1))));
	}
}
