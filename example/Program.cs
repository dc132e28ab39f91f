using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The start: builds the scene as the editor would have saved it, runs the engine's frames and
/// takes typed lines: tap NAME, place PIECE X Y, pause, resume, wait SECONDS, quit.
/// </summary>
public class Program {
	static HashSet<string> names;

	public static void Main(string[] args) {
		string[] size = (args.Length > 1 && args[0] == "--screen" ? args[1] : "720x1280").Split('x');
		Screen.SetResolution(int.Parse(size[0]), int.Parse(size[1]), true);
		Console.WriteLine(Load());
		for (string line; (line = Console.ReadLine()) != null;) {
			Console.WriteLine("> " + line);
			Console.WriteLine(Do(line));
			if (line == "quit") {
				break;
			}
		}
	}

	/// <summary>
	/// Loads the scene, runs its first second and returns the screen.
	/// </summary>
	public static string Load() {
		new GameObject("Game").AddComponent<Game>();
		new GameObject("BannerManager").AddComponent<BannerManager>();
		new GameObject("NotificationManager").AddComponent<NotificationManager>();
		new GameObject("AdjustManager").AddComponent<AdjustManager>();
		new GameObject("ShopManager").AddComponent<ShopManager>();
		GameObject audio = new GameObject("Audio");
		audio.AddComponent<AudioSource>();
		audio.AddComponent<Audio>().clips = new[] { new AudioClip { name = "play" }, new AudioClip { name = "click" } };
		new GameObject("RequestFontCharacters").AddComponent<RequestFontCharacters>().font = new Font();
		UIController controller = new GameObject("UIController").AddComponent<UIController>();
		controller.UI_ROOT_SD = Root("UI_ROOT_SD");
		controller.UI_ROOT_SD_HD = Root("UI_ROOT_SD_HD");
		controller.UI_ROOT_HD = Root("UI_ROOT_HD");
		controller.UI_ROOT_UD = Root("UI_ROOT_UD");
		Engine.Load();
		Engine.Run(1);
		return Print();
	}

	/// <summary>
	/// A UI root prefab, saved inactive: UIManager first, then every panel.
	/// </summary>
	static GameObject Root(string name) {
		names = new HashSet<string>();
		GameObject root = new GameObject(name);
		root.AddComponent<UIRoot>();
		UIManager manager = root.AddComponent<UIManager>();
		manager.mainMenu = Panel<MainMenuPanel>(root);
		manager.lblMaxScore = Child(manager.mainMenu, "lblMaxScore").AddComponent<UILabel>();
		Panel<TopPanel>(root);
		manager.settingsMenu = Panel<SettingsPanel>(root);
		SettingsPanel settings = manager.settingsMenu.transform.parent.GetComponent<SettingsPanel>();
		settings.btn_Close.transform.parent = settings.transform;
		manager.friendsMenu = Panel<FriendsPanel>(root);
		FriendsPanel friends = manager.friendsMenu.transform.parent.GetComponent<FriendsPanel>();
		friends.ScrollContainer.AddComponent<UIWidget>();
		friends.ScrollView.AddComponent<UIPanel>();
		for (int i = 0; i < 10; i++) {
			GameObject row = Child(friends.FriendsGrid, "Row" + i);
			Wire(row.AddComponent<FriendScoreItem>(), row, row.name + ".");
		}
		Panel<GameOverPanel>(root);
		Panel<BuyLivesPanel>(root);
		Panel<PopupPanel>(root).SetActive(false);
		GameObject credits = Panel<CreditsPanel>(root);
		manager.creditsPanel = credits.transform.parent.GetComponent<CreditsPanel>();
		manager.creditsPanel.CreditsLabel.text = "Made with Unity, NGUI and LeanTween";
		manager.settingsMenu.SetActive(false);
		manager.friendsMenu.SetActive(false);
		root.SetActive(false);
		return root;
	}

	/// <summary>
	/// The panel's object stays active; what it shows sits in the child that this returns.
	/// </summary>
	static GameObject Panel<T>(GameObject root) where T : MonoBehaviour {
		GameObject obj = Child(root, typeof(T).Name);
		GameObject shown = Child(obj, typeof(T).Name.Replace("Panel", "") + "Container");
		Wire(obj.AddComponent<T>(), shown, null);
		return shown;
	}

	/// <summary>
	/// Gives each object field its own child named after the field, the owner's name before it
	/// when the name is already on this root or a prefix is given.
	/// </summary>
	static void Wire(Component component, GameObject parent, string prefix) {
		foreach (FieldInfo field in component.GetType().GetFields()) {
			Type type = field.FieldType;
			if (field.IsStatic || (type != typeof(GameObject) && !type.IsSubclassOf(typeof(Component)))) {
				continue;
			}
			string name = prefix == null && names.Add(field.Name) ? field.Name : (prefix ?? component.GetType().Name + ".") + field.Name;
			GameObject child = field.Name == "Container" ? parent : Child(parent, name);
			if (type == typeof(UIButton)) {
				child.AddComponent<UISprite>();
			}
			child.AddComponent<BoxCollider>();
			field.SetValue(component, type == typeof(GameObject) ? child : child.AddComponent(type));
		}
	}

	static GameObject Child(GameObject parent, string name) {
		GameObject child = new GameObject(name);
		child.transform.parent = parent.transform;
		return child;
	}

	/// <summary>
	/// Runs a typed line, then a second of frames, and returns the screen.
	/// </summary>
	public static string Do(string line) {
		string[] words = line.Split(' ');
		switch (words[0]) {
		case "tap":
			UIButton button = Engine.objects.Where(o => o.name == words[1] && o.activeInHierarchy).Select(o => o.GetComponent<UIButton>()).FirstOrDefault(b => b != null);
			if (button == null) {
				Console.WriteLine("no button " + words[1]);
			} else {
				button.Click();
			}
			break;
		case "place":
			if (!Game.current.place(int.Parse(words[1]), int.Parse(words[2]), int.Parse(words[3]))) {
				Console.WriteLine("refused");
			}
			break;
		case "pause":
			Engine.Pause(true);
			break;
		case "resume":
			Engine.Pause(false);
			break;
		case "wait":
			Engine.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
			break;
		case "quit":
			Application.Quit();
			break;
		default:
			Console.WriteLine("lines: tap NAME, place PIECE X Y, pause, resume, wait SECONDS, quit");
			break;
		}
		Engine.Run(1);
		return Print();
	}

	/// <summary>
	/// Every active button in brackets, every active label as name: text, and while a game is on
	/// the board a row a line and the pieces.
	/// </summary>
	public static string Print() {
		string buttons = "", labels = "";
		foreach (GameObject obj in Engine.objects.Where(o => o.activeInHierarchy)) {
			if (obj.GetComponent<UIButton>() != null) {
				buttons += "[" + obj.name + "] ";
			}
			if (obj.GetComponent<UILabel>() != null) {
				labels += obj.name + ": " + obj.GetComponent<UILabel>().text + "\n";
			}
		}
		string screen = buttons.TrimEnd() + "\n" + labels;
		if (Game.current.playing) {
			ShareUI board = ShareUI.generate();
			board.setBoard(Game.current.getGrid().getBoard(), Game.current.getGrid().getGridWidth(), Game.current.getGrid().getGridHeight(), Game.current.getBricks());
			screen += board.text;
		}
		return screen;
	}
}
