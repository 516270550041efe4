// The start: it does the engine's part. It loads "title", then reads commands from standard input,
// one a line, and stops at the end of input:
//   wait SECONDS               runs frames of 1/60 s
//   send OBJECT METHOD [ARG]   a touch (OnClick, OnPress true) or a button message, as NGUI sends it
//   show OBJECT                prints where the object is and whether it is active
using System;
using System.Globalization;
using UnityEngine;

public static class Program {
	public static void Main() {
		Scenes.Install();
		Application.LoadLevel("title");
		for (string line; (line = Console.ReadLine()) != null;) Command(line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
		PlayerPrefs.Save();	// as Unity does when the application quits
	}

	static void Command(string[] words) {
		if (words.Length == 0) return;
		var g = words.Length > 1 ? GameObject.Find(words[1]) : null;
		if (words[0] == "wait" && words.Length == 2 && float.TryParse(words[1], CultureInfo.InvariantCulture, out var seconds)) Engine.Run(seconds);
		else if (words[0] == "send" && words.Length >= 3 && g) g.SendMessage(words[2], words.Length > 3 ? words[3] : null);
		else if (words[0] == "show" && g) Engine.Say(g.name + ": position " + g.transform.position + " rotation " + g.transform.eulerAngles + (g.activeInHierarchy ? " active" : " inactive"));
		else if (words[0] is "send" or "show" && words.Length > 1) Engine.Say("no object " + words[1]);
		else Engine.Say("unknown command: " + string.Join(' ', words));
	}
}
