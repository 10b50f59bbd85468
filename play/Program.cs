// The start program: plays the engine's part. It builds the scenes (Scenes.cs), runs frames of
// 0.02 s game time and takes the player's input as commands, one a line, until the input ends.
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host
{
	const float FrameTime = 0.02f;

	static void Main()
	{
		Start("splash");
		Run(Console.In);
	}

	public static void Start(string scene)
	{
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Engine.BuildScene = Scenes.Build;
		Engine.quitRequested = false;
		SceneManager.LoadScene(scene);
		Engine.LoadPendingScene();
	}

	public static void Run(TextReader input)
	{
		string line;
		while (!Engine.quitRequested && (line = input.ReadLine()) != null) Execute(line);
	}

	/// <summary>An object of the scene, inactive ones too, by its name or by names joined with "/".</summary>
	public static GameObject Find(string path)
	{
		string[] names = path.Split('/');
		return Engine.SceneObjects().FirstOrDefault(g => Matches(g.transform, names, names.Length - 1));
	}

	static bool Matches(Transform t, string[] names, int i)
	{
		return t != null && t.gameObject.name == names[i] && (i == 0 || Matches(t.parent, names, i - 1));
	}

	public static void Execute(string line)
	{
		string[] a = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (a.Length == 0) return;
		GameObject go = null, other = null;
		if (a[0] != "wait" && a[0] != "touch" && a[0] != "button" && a[0] != "prefs")
		{
			go = a.Length > 1 ? Find(a[1]) : null;
			other = a.Length > 2 && a[0] != "move" ? Find(a[2]) : null;
			if (go == null || (a.Length > 2 && a[0] != "move" && other == null))
			{
				Console.WriteLine("no such object: " + line);
				return;
			}
		}
		switch (a[0])
		{
			case "click":
				Button button = go.GetComponent<Button>();
				if (button == null || !button.enabled || !go.activeInHierarchy) Console.WriteLine(a[1] + " takes no click");
				else button.onClick?.Invoke();
				break;
			case "hold":
				foreach (IPointerDownHandler h in go.GetComponents<IPointerDownHandler>()) h.OnPointerDown(new PointerEventData());
				break;
			case "release":
				foreach (IPointerUpHandler h in go.GetComponents<IPointerUpHandler>()) h.OnPointerUp(new PointerEventData());
				break;
			case "wait":
				for (int i = Frames(a[1]); i > 0; i--) Engine.Frame(FrameTime);
				break;
			case "trigger":
				Engine.Deliver(go, "OnTriggerEnter", other.GetComponent<Collider>());
				break;
			case "collide":
				Engine.Deliver(go, "OnCollisionEnter", new Collision(other));
				break;
			case "particle":
				for (int i = a.Length > 3 ? Frames(a[3]) : 1; i > 0; i--)
				{
					EllipsoidParticleEmitter emitter = other.GetComponent<EllipsoidParticleEmitter>();
					if (go.activeInHierarchy && other.activeInHierarchy && emitter != null && emitter.emit)
						Engine.Deliver(go, "OnParticleCollision", other);
					Engine.Frame(FrameTime);
				}
				break;
			case "touch":
				var from = new Vector2(float.Parse(a[1]), float.Parse(a[2]));
				var to = new Vector2(float.Parse(a[3]), float.Parse(a[4]));
				foreach (Touch t in new[] { new Touch { position = from, phase = TouchPhase.Began }, new Touch { position = to, phase = TouchPhase.Moved }, new Touch { position = to, phase = TouchPhase.Ended } })
				{
					Input.touches = new[] { t };
					Engine.Frame(FrameTime);
				}
				Input.touches = new Touch[0];
				break;
			case "button":
				Input.buttonsDown.Add(a[1]);
				Engine.Frame(FrameTime);
				Input.buttonsDown.Clear();
				break;
			case "move":
				go.transform.position = new Vector3(float.Parse(a[2]), float.Parse(a[3]), float.Parse(a[4]));
				break;
			case "show":
				Show(go);
				break;
			case "prefs":
				foreach (string key in a.Skip(1)) Console.WriteLine(key + " = " + PlayerPrefs.GetInt(key));
				break;
			default:
				Console.WriteLine("unknown command: " + line);
				break;
		}
		Engine.LoadPendingScene();
	}

	static int Frames(string seconds)
	{
		return (int)Math.Round(float.Parse(seconds) / FrameTime);
	}

	static void Show(GameObject go)
	{
		Console.WriteLine("active = " + go.activeSelf);
		Console.WriteLine("position = " + go.transform.position);
		Console.WriteLine("euler = " + go.transform.eulerAngles);
		Console.WriteLine("parent = " + (go.transform.parent == null ? "none" : go.transform.parent.name));
		foreach (Component c in go.GetComponents<Component>())
			foreach (MemberInfo m in c.GetType().GetMembers(BindingFlags.Public | BindingFlags.Instance))
			{
				if (m.DeclaringType == typeof(UnityEngine.Object) || m.DeclaringType == typeof(Component)) continue;
				object value = m is FieldInfo f ? f.GetValue(c) : m is PropertyInfo p && p.GetIndexParameters().Length == 0 ? p.GetValue(c) : null;
				if (value is UnityEngine.Object o) value = o.name;
				if (value is string || value is bool || value is ValueType)
					Console.WriteLine(c.GetType().Name + "." + m.Name + " = " + value);
			}
	}
}
