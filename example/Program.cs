// The start: does the engine's part that Unity and its scenes would do, and no more. It builds the
// scenes "Loading", "Home" and "LevelEditor" in code, wires the scripts' fields as the scenes would,
// runs the stand-in's frame loop and plays a user's taps from typed commands, one a line, each
// followed by one frame.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Program
{
	// The last object of a plain type (GameArchie, Player, SkillHero) that a command made or got back.
	static readonly Dictionary<Type, object> kept = new Dictionary<Type, object>();

	public static void Main(string[] args)
	{
		start(args.Length > 0 ? args[0] : "Loading");
		if (Loop.sceneName == "Loading")
		{
			Text txtLoading = Loop.find("txtLoading").GetComponent<Text>();
			string shown = txtLoading.text;
			while (Loop.sceneName == "Loading")
			{
				Loop.frame();
				if (txtLoading.text != shown) Console.WriteLine(shown = txtLoading.text);
			}
		}
		Console.WriteLine("scene " + Loop.sceneName);
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string result = run(line);
			if (result != "") Console.WriteLine(result);
		}
		// Unity saves on quit.
		PlayerPrefs.Save();
	}

	public static void start(string scene)
	{
		Loop.registerScene("Loading", buildLoading);
		Loop.registerScene("Home", buildHome);
		Loop.registerScene("LevelEditor", buildLevelEditor);
		Loop.loadScene(scene);
	}

	static void buildLoading()
	{
		LoadScene load = add<LoadScene>("LoadScene");
		wire(load, "", false);
		load.nameScene = "Home";
		load.isDelay = true;
	}

	static void buildHome()
	{
		add<EventSystem>("EventSystem");
		GameObject ads = new GameObject("Ads");
		ads.AddComponent<AdsManager>();
		ads.AddComponent<UnityAds>();
		ads.AddComponent<AWAds>().listSprites.Add(new Sprite { name = "awBanner" });

		wire(add<DialogController>("DialogController"), "", false);
		ObjectDisable disable = DialogController.ins.objRate.AddComponent<ObjectDisable>();
		wire(disable, "rate_", true);
		disable.isScale = true;
		wire(add<TutorialController>("TutorialController"), "tut_", false);

		// UIController's OnEnable reads its fields: the object is switched on once they are set.
		GameObject home = new GameObject("UIController");
		home.SetActive(false);
		UIController ui = home.AddComponent<UIController>();
		wire(ui, "", false);
		ui.objHome.SetActive(true);
		ui.objChild.SetActive(true);
		ui.bgmController = add<BGMController>("BGM");
		ui.setController = add<SettingController>("Setting");
		ui.listImgBtnAdvance = sprites("btnAdvanceLocked", "btnAdvance");
		ui.listBg = sprites("bgNormal", "bgAdvance");
		ui.listProject = sprites("projectNormal", "projectAdvance");
		wire(ui.objTop.AddComponent<Top>(), "", true);
		ui.objMainPlay.AddComponent<GUIINGAME>();
		Win win = ui.objVictory.AddComponent<Win>();
		wire(win, "win_", false);
		win.awds.SetActive(true);
		win.awds.transform.localScale = Vector3.zero;
		Lose lose = ui.objLose.AddComponent<Lose>();
		wire(lose, "lose_", false);
		lose.awds.SetActive(true);
		lose.awds.transform.localScale = Vector3.zero;

		add<MaskClick>("btnTransform");
		MoveWithTarget effect = add<MoveWithTarget>("effectHero");
		effect.objTarget = win.imgHero.gameObject;
		effect.target = new Vector2(0, 1);
		home.SetActive(true);
	}

	static void buildLevelEditor()
	{
		wire(add<LevelEditor>("LevelEditor"), "", true);
		foreach (string tile in new[] { "tileGrass", "tileStone", "tileWater" }) add<Image>(tile);
	}

	static T add<T>(string name) where T : Component, new()
	{
		return new GameObject(name).AddComponent<T>();
	}

	static List<Sprite> sprites(params string[] names)
	{
		return names.Select(name => new Sprite { name = name }).ToList();
	}

	// Gives each empty field of c that holds a GameObject or an engine component an object of its own,
	// named prefix + field. The GameObjects are active or not as asked; components' objects are active.
	static void wire(Component c, string prefix, bool active)
	{
		foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			if (f.GetValue(c) != null) continue;
			if (f.FieldType == typeof(GameObject))
			{
				GameObject o = new GameObject(prefix + f.Name);
				o.SetActive(active);
				f.SetValue(c, o);
			}
			else if (typeof(Component).IsAssignableFrom(f.FieldType) && f.FieldType.Namespace != null)
				f.SetValue(c, typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(f.FieldType).Invoke(new GameObject(prefix + f.Name), null));
		}
	}

	// Runs one typed command, then one frame, and gives back what the command printed.
	public static string run(string line)
	{
		string[] words = line.Trim().Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
		string result = "";
		try
		{
			if (words.Length > 0) result = command(words[0], words.Length > 1 ? words[1] : "", words.Length > 2 ? words[2] : null);
		}
		catch (Exception e)
		{
			result = "error: " + (e.InnerException ?? e).Message;
		}
		Loop.frame();
		return result;
	}

	static string command(string verb, string name, string arg)
	{
		switch (verb)
		{
			case "show":
				return show();
			case "prefs":
				return string.Join("\n", PlayerPrefs.all.OrderBy(p => p.Key, StringComparer.Ordinal).Select(p => p.Key + " = " + p.Value));
			case "key":
				Loop.pressKey((KeyCode)Enum.Parse(typeof(KeyCode), name));
				return "";
			case "press":
				Loop.press(Loop.find(name));
				return "";
			case "release":
				Loop.release(Loop.find(name));
				return "";
			case "move":
				float[] xy = arg.Split(' ').Select(number).ToArray();
				Loop.find(name).transform.position = new Vector2(xy[0], xy[1]);
				return "";
			case "type":
				Loop.find(name).GetComponent<InputField>().text = arg ?? "";
				return "";
			case "wait":
				// The frame that follows every command is the last of these.
				for (float t = Loop.frameTime; t < number(name); t += Loop.frameTime) Loop.frame();
				return "";
		}
		return member(verb, name, arg);
	}

	// TYPE MEMBER [ARG]: a method or field of the scene's component of that type, a static one, or
	// one of the object kept for that type; `TYPE new ARGS` makes an object of a plain type and keeps it.
	static string member(string typeName, string name, string arg)
	{
		Type type = typeof(GameSave).Assembly.GetTypes().FirstOrDefault(t => t.Name == typeName);
		if (type == null) return "no type " + typeName;
		object target = typeof(Component).IsAssignableFrom(type) ? Loop.findComponent(type) : kept.GetValueOrDefault(type);
		string[] words = arg == null ? new string[0] : arg.Split(' ');
		if (name == "new")
		{
			ConstructorInfo ctor = type.GetConstructors().First(c => c.GetParameters().Length == words.Length);
			kept[type] = target = ctor.Invoke(values(ctor.GetParameters(), words));
			return describe(target);
		}
		FieldInfo field = type.GetField(name);
		if (field != null)
		{
			if (arg == null) return describe(field.GetValue(target));
			field.SetValue(target, value(arg, field.FieldType));
			return "";
		}
		MethodInfo method = type.GetMethods().FirstOrDefault(m => m.Name == name && m.GetParameters().Length == words.Length)
			?? type.GetMethods().FirstOrDefault(m => m.Name == name && m.GetParameters().Length == 1);
		if (method == null) return "no member " + typeName + " " + name;
		if (method.GetParameters().Length == 1) words = new[] { arg };
		object result = method.Invoke(target, values(method.GetParameters(), words));
		if (method.ReturnType == typeof(void)) return "";
		if (result != null && result.GetType().Namespace == null && !(result is Component)) kept[result.GetType()] = result;
		return describe(result);
	}

	static object[] values(ParameterInfo[] parameters, string[] words)
	{
		return parameters.Select((p, i) => value(words[i], p.ParameterType)).ToArray();
	}

	// A number, the name of a scene object (or its component of the wanted type), or text.
	static object value(string word, Type type)
	{
		if (type == typeof(GameObject)) return Loop.find(word);
		if (typeof(Component).IsAssignableFrom(type)) return Loop.findComponent(type, Loop.find(word));
		return Convert.ChangeType(word, type, CultureInfo.InvariantCulture);
	}

	static float number(string word)
	{
		return float.Parse(word, CultureInfo.InvariantCulture);
	}

	// A value in a line: a plain object or a component whole, with its own public members.
	static string describe(object v, bool whole = true)
	{
		if (v == null) return "null";
		if (v is GameObject && whole) return ((GameObject)v).name + (((GameObject)v).activeSelf ? " active" : " inactive");
		if (v is UnityEngine.Object && (!whole || !(v is Component))) return ((UnityEngine.Object)v).name;
		if (!whole || v is string || v.GetType().IsValueType) return Convert.ToString(v, CultureInfo.InvariantCulture);
		BindingFlags own = BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly;
		IEnumerable<string> members = v.GetType().GetFields(own).Select(f => f.Name + "=" + describe(f.GetValue(v), false))
			.Concat(v.GetType().GetProperties(own).Select(p => p.Name + "=" + describe(p.GetValue(v), false)));
		return string.Join(" ", (v is Component ? new[] { ((Component)v).name } : new string[0]).Concat(members));
	}

	// The active objects, with position and scale where not the default, then every Text.
	static string show()
	{
		List<string> lines = new List<string>();
		foreach (GameObject o in Loop.objects)
		{
			if (!o.activeSelf || o.GetComponent<Text>() != null) continue;
			string line = o.name;
			if (o.transform.position.ToString() != Vector3.zero.ToString()) line += " position " + o.transform.position;
			if (o.transform.localScale.ToString() != "(1, 1, 1)") line += " scale " + o.transform.localScale;
			Image img = o.GetComponent<Image>();
			if (img != null && img.sprite != null) line += " sprite " + img.sprite.name;
			lines.Add(line);
		}
		foreach (GameObject o in Loop.objects)
			if (o.GetComponent<Text>() != null) lines.Add(o.name + ": " + o.GetComponent<Text>().text);
		return string.Join("\n", lines);
	}
}
