// The start: does the host's part that Unity's player would. It loads the example room, then reads
// lines of "KEYS FRAMES" from standard input (keys joined by '+', '-' for none, 'click' for a mouse
// click), holds those keys for that many frames and prints one status line.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class Program {
	public static void Main() {
		Host.AddLevel(Room.Name, Room.Build);
		Host.LoadLevel(Room.Name);
		HashSet<string> held = new HashSet<string>();
		int heard = 0;
		string line;
		while ((line = Console.ReadLine()) != null) {
			string[] parts = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			if (parts.Length == 0) continue;
			string[] names = parts[0].Split('+');
			bool click = names.Contains("click");
			HashSet<string> keys = new HashSet<string>(names.Where(k => k != "-" && k != "click"));
			int frames = parts.Length > 1 ? int.Parse(parts[1]) : 1;
			Host.Release(held.Except(keys).ToArray());
			Host.Press(keys.Except(held).ToArray());
			held = keys;
			for (int i = 0; i < frames; i++) {
				if (click) Host.Click();
				Host.Frame();
			}
			Console.WriteLine(Status(heard));
			heard = AudioController.started.Count;
		}
	}

	public static string Status(int heard) {
		PlayerController player = GameObject.Find("Player").GetComponent<PlayerController>();
		Pushable box = GameObject.Find("Box").GetComponent<Pushable>();
		GameObject cat = GameObject.Find("Cat");
		EnergyAbsorbDead plant = GameObject.Find("PlantDead").GetComponent<EnergyAbsorbDead>();
		return string.Format("player {0:F1} {1:F1} {2} energy {3:F2}{4} | box {5:F1} {6:F1}{7} | cat {8:F1} {9:F1} {10} energy {11:F2} | plant {12:F2} | sounds: {13}",
			player.transform.position.x, player.transform.position.y, player.facing, player.energy, player.isGhost ? " ghost" : "",
			box.transform.position.x, box.transform.position.y, box.grabbed ? " grabbed" : "",
			cat.transform.position.x, cat.transform.position.y, cat.GetComponent<Cat>().wakeUp ? "awake" : "asleep",
			GameObject.Find("CatEnergyManager").GetComponent<CatEnergyManager>().energy, plant.energy,
			string.Join(", ", AudioController.started.Skip(heard)));
	}
}
