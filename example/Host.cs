// The host's commands: load, click, wait, touch, leave, send, set and show.
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Turns one typed line into a command on the running scene: objects are found by name among all
/// scene objects, buttons are invoked, messages are sent by name, and members are set or printed by
/// reflection.
/// </summary>
public static class Host
{
	/// <summary>
	/// Seconds per simulated frame; wait divides its seconds by this, so wait 1 runs 50 frames.
	/// </summary>
	const float FrameTime = 0.02f;

	public static void Run(string line)
	{
		// Runs of spaces give no empty words, so "click  Play" still names Play; a blank line
		// gives no words and does nothing, not even the end-of-frame scene load.
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
		{
			return;
		}
		// An exception from a command, for example one raised by a missing word after set or send,
		// is printed, and the host goes on to the next line.
		try
		{
			Command(words[0], words.Skip(1).ToArray());
		}
		catch (Exception e)
		{
			Engine.Report(e);
		}
		// Runs even after a failed command, so a scene that a click asked for is loaded right away
		// instead of at the next wait.
		Engine.EndOfFrame();
	}

	/// <summary>
	/// The object of that name in the scene, active or not; null, said so, when there is none.
	/// </summary>
	public static GameObject Named(string name)
	{
		// The first match in scene order wins when two objects share a name.
		GameObject found = Engine.Objects.FirstOrDefault(o => o.name == name);
		if (found == null)
		{
			// The miss is printed here, so callers only return on null.
			Console.WriteLine("No " + name + " in " + SceneManager.GetActiveScene().name);
		}
		return found;
	}

	static void Command(string command, string[] args)
	{
		// The words are rejoined with single spaces, so load, click and show can take names that
		// contain a space, such as Main Camera.
		string rest = string.Join(" ", args);
		switch (command)
		{
			case "load":
				Engine.Load(rest);
				return;
			case "wait":
				// The seconds are parsed with a dot decimal and rounded to whole frames: wait 0.5
				// runs 25 frames, and a negative value runs none.
				for (int frames = (int)Math.Round(float.Parse(rest, CultureInfo.InvariantCulture) / FrameTime); frames > 0; frames--)
				{
					Engine.Frame(FrameTime);
				}
				return;
			// show with no words prints the scene summary; with a name, it falls through to the
			// object listing below.
			case "show" when args.Length == 0:
				ShowScene();
				return;
			// These commands all name an object, so they share the lookup that follows the switch.
			case "click":
			case "show":
			case "touch":
			case "leave":
			case "send":
			case "set":
				break;
			default:
				Console.WriteLine("Unknown command " + command + ": use load, click, wait, touch, leave, send, set or show");
				return;
		}
		// show and click take all the words as one name; touch, leave, send and set take only the
		// first word, because their later words are a second name, a message or a member.
		GameObject target = Named(command == "show" || command == "click" ? rest : args[0]);
		if (target == null)
		{
			return;
		}
		switch (command)
		{
			case "click":
				Click(target);
				break;
			case "show":
				Show(target);
				break;
			case "send":
				// The words after the message are joined into one argument, which Engine converts
				// to the method's parameter type, so "send Car Foo 3" passes 3 to an int
				// parameter; with no words, the method gets null.
				if (!Engine.Send(target, args[1], args.Length > 2 ? string.Join(" ", args.Skip(2)) : null))
				{
					Console.WriteLine("Nothing on " + target.name + " takes " + args[1]);
				}
				break;
			case "set":
				Set(target, args[1], args[2], string.Join(" ", args.Skip(3)));
				break;
			default:
				GameObject other = Named(args[1]);
				if (other != null)
				{
					// touch sends Enter and then Stay, and leave sends only Exit.
					Contact(target, other, command == "touch" ? new[] { "Enter", "Stay" } : new[] { "Exit" });
				}
				break;
		}
	}

	static void Click(GameObject target)
	{
		Button button = target.GetComponent<Button>();
		// The message names the first check that fails: no Button, then an object not active in
		// the hierarchy, then a button that is not interactable.
		if (button == null || !target.activeInHierarchy || !button.interactable)
		{
			Console.WriteLine(target.name + (button == null ? " is not a button" : target.activeInHierarchy ? " is not interactable" : " is not shown"));
			return;
		}
		// The listeners are called directly, with no pointer event.
		button.onClick.Invoke();
	}

	/// <summary>
	/// Each object gets the other's collider in the collision messages, or the trigger messages
	/// where either collider is a trigger; a wheel touching the other has it as its ground.
	/// An object that is not shown has no collider in the engine: contact with it sends nothing.
	/// </summary>
	static void Contact(GameObject a, GameObject b, string[] phases)
	{
		// When both objects lack a collider, the message names a.
		Collider ca = a.GetComponent<Collider>(), cb = b.GetComponent<Collider>();
		if (ca == null || cb == null)
		{
			Console.WriteLine((ca == null ? a : b).name + " has no collider");
			return;
		}
		if (!a.activeInHierarchy || !b.activeInHierarchy)
		{
			Console.WriteLine((a.activeInHierarchy ? b : a).name + " is not shown");
			return;
		}
		// A trigger collider on either side turns the contact into trigger messages for both
		// objects.
		bool trigger = ca.isTrigger || cb.isTrigger;
		foreach (string phase in phases)
		{
			// Each phase reaches a and then b, so touch sends a Enter, b Enter, a Stay, b Stay.
			foreach ((Collider self, Collider other) in new[] { (ca, cb), (cb, ca) })
			{
				if (self is WheelCollider wheel)
				{
					// Only Exit clears a wheel's ground, so GetGroundHit reports contact from
					// touch until leave.
					wheel.ground = phase == "Exit" ? null : other;
				}
				// Trigger messages carry the other Collider; collision messages carry a new
				// Collision that holds only the other GameObject.
				Engine.Send(self.gameObject, (trigger ? "OnTrigger" : "OnCollision") + phase, trigger ? other : new Collision { gameObject = other.gameObject });
			}
		}
	}

	static void Set(GameObject target, string component, string member, string value)
	{
		// The component is matched by its short type name, for example RCC_CarControllerV3, taking
		// the first one on the object.
		Component c = target.GetComponents<Component>().FirstOrDefault(x => x.GetType().Name == component);
		FieldInfo field = c?.GetType().GetField(member);
		PropertyInfo property = c?.GetType().GetProperty(member);
		// Only public fields and properties are found; a field wins over a property of the same
		// name, and a read-only property counts as absent.
		if (field == null && property?.CanWrite != true)
		{
			Console.WriteLine("No " + component + "." + member + " on " + target.name);
			return;
		}
		// The text is parsed with the invariant culture, so "set Car RCC_CarControllerV3 speed
		// 12.5" stores 12.5; a type with no conversion from string throws, and Run prints the
		// exception.
		object converted = Convert.ChangeType(value, field?.FieldType ?? property.PropertyType, CultureInfo.InvariantCulture);
		if (field != null)
		{
			field.SetValue(c, converted);
		}
		else
		{
			property.SetValue(c, converted);
		}
	}

	static void Show(GameObject target)
	{
		// "active, parent inactive" means activeSelf is true while an ancestor hides the object.
		Console.WriteLine(target.name + ": " + (target.activeInHierarchy ? "active" : target.activeSelf ? "active, parent inactive" : "inactive")
			+ ", tag " + target.tag + ", position " + target.transform.position + ", parent " + (target.transform.parent?.name ?? "none"));
		// Transform is skipped because the first line already gives the position and the parent.
		foreach (Component c in target.GetComponents<Component>().Where(c => !(c is Transform)))
		{
			Type type = c.GetType();
			// The list shows public instance fields and then public properties, leaving out those
			// that Component and Object declare so that name and tag are not repeated; indexers
			// are skipped because they need arguments.
			var values = type.GetFields().Where(f => !f.IsStatic).Select(f => f.Name + " = " + Format(f.GetValue(c)))
				.Concat(type.GetProperties().Where(p => p.DeclaringType != typeof(Component) && p.DeclaringType != typeof(UnityEngine.Object) && p.GetIndexParameters().Length == 0)
					.Select(p => p.Name + " = " + Format(p.GetValue(c))));
			Console.WriteLine("  " + type.Name + ": " + string.Join(", ", values));
		}
	}

	static void ShowScene()
	{
		Console.WriteLine("Scene " + SceneManager.GetActiveScene().name + ", timeScale " + Time.timeScale);
		// Only buttons active in the hierarchy are listed, since click refuses the others; buttons
		// that are not interactable are marked.
		Console.WriteLine("Buttons: " + string.Join(", ", Engine.Objects.Where(o => o.activeInHierarchy && o.GetComponent<Button>() != null)
			.Select(o => o.name + (o.GetComponent<Button>().interactable ? "" : " (not interactable)"))));
		Console.WriteLine("RenderSettings: skybox " + Format(RenderSettings.skybox) + ", fog " + RenderSettings.fog + ", fogColor " + RenderSettings.fogColor
			+ ", fogDensity " + RenderSettings.fogDensity.ToString(CultureInfo.InvariantCulture) + ", fogMode " + RenderSettings.fogMode);
		// Prefs print in key order, because Engine keeps them in a SortedDictionary.
		Console.WriteLine("PlayerPrefs: " + string.Join(", ", Engine.Prefs.Select(p => p.Key + " = " + Format(p.Value))));
	}

	static string Format(object value)
	{
		// The order of the cases matters: a string is also IEnumerable and would print as a list
		// of characters, and a Material is an Object whose ToString adds its texture offsets, so
		// both are tested before the general cases.
		switch (value)
		{
			case null:
				return "null";
			case string text:
				return "\"" + text + "\"";
			case Material material:
				return material.ToString();
			case UnityEngine.Object o:
				return o.name;
			case IEnumerable items:
				return "[" + string.Join(", ", items.Cast<object>().Select(Format)) + "]";
			case IFormattable number:
				return number.ToString(null, CultureInfo.InvariantCulture);
			default:
				return value.ToString();
		}
	}
}
