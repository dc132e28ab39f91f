using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A fresh launch of the game in one working folder: every static of the game and the stand-ins
/// back to its first value, then the scene of example/ loaded.
/// </summary>
public class Launch {
	public string folder;
	public string screen;
	public StringWriter output = new StringWriter();

	public Launch(string store = null, string friends = null, string folder = null, int width = 720, int height = 1280) {
		this.folder = folder ?? Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
		Directory.SetCurrentDirectory(this.folder);
		if (store != null) File.WriteAllText("store.txt", store);
		if (friends != null) File.WriteAllText("friends.txt", friends);
		var types = new[] { typeof(Game), typeof(Engine) }.SelectMany(t => t.Assembly.GetTypes()).Where(t => !t.ContainsGenericParameters).ToList();
		types.AddRange(types.Select(t => t.BaseType).Where(t => t != null && t.IsGenericType && !t.ContainsGenericParameters).Distinct().ToList());
		foreach (FieldInfo field in types.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)))
			if (!field.IsLiteral && !field.IsInitOnly) field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
		foreach (Type type in types.Where(t => t.TypeInitializer != null)) {
			var init = new DynamicMethod("init", null, Type.EmptyTypes, type.Module, true);
			ILGenerator il = init.GetILGenerator();
			il.Emit(OpCodes.Call, type.TypeInitializer);
			il.Emit(OpCodes.Ret);
			init.Invoke(null, null);
		}
		Console.SetOut(output);
		Screen.SetResolution(width, height, true);
		screen = Program.Load();
	}

	public string Do(string line) {
		return screen = Program.Do(line);
	}

	public string Printed() {
		return output.ToString();
	}

	/// <summary>Places pieces at the first place each fits until the game is over.</summary>
	public void PlayToEnd() {
		while (!GameOverPanel.Instance.isShown)
			Enumerable.Range(0, 300).Any(i => Game.current.place(i / 100, i / 10 % 10, i % 10));
		Do("wait 1");
	}
}
