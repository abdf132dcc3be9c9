// Plays the game from typed lines: a number is that many seconds of play, a word the name of the object to click.
using System;
using System.Globalization;
using UnityEngine;

Scene.Load();
// One frame first, so every Start runs and lays out the screens before the first print.
PlayerLoop.Frame(Scene.dt);
Scene.Print();
string line;
while (!Application.quitRequested && (line = Console.ReadLine()) != null) {
	line = line.Trim();
	// Invariant culture, so "0.5" reads as half a second in any locale.
	if (double.TryParse(line, NumberStyles.Float, CultureInfo.InvariantCulture, out double seconds))
		Scene.Play(seconds);
	else if (!Scene.Click(line)) {
		Console.WriteLine("no object named " + line);
		continue;
	}
	Scene.Print();
}
