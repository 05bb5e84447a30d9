// The start: registers the levels, loads the title, then runs a command a line from standard
// input and prints the screen after each.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

// Makes float.Parse and the printed positions use a decimal point whatever the machine's culture.
CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
Engine.levels = new Action[] { Levels.Title, Levels.Game };
Application.LoadLevel(0);
// LoadLevel builds the title only at the end of the first frame; the second frame starts it.
Engine.Run(2 * Time.deltaTime);
Show();
for (string line; (line = Console.ReadLine()) != null;)
{
	var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	try
	{
		// An empty line leaves words empty, so words[0] throws and the catch reports the line.
		if (words[0] == "wait")
		{
			Engine.Run(float.Parse(words[1]));
		}
		else if (words[0] == "click")
		{
			Engine.click = (float.Parse(words[1]), float.Parse(words[2]));
			Engine.Run(0);
		}
		else
		{
			// A trailing number is the hold time: "Space UpArrow 0.5" holds both keys for 25
			// frames; without one they last a single frame.
			var timed = float.TryParse(words[^1], out var seconds);
			Engine.Run(timed ? seconds : 0, words.SkipLast(timed ? 1 : 0).Select(Enum.Parse<KeyCode>).ToArray());
		}
	}
	catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException)
	{
		Console.WriteLine("can't read: " + line + " (wait S | KEY... [S] | click X Y)");
		continue;
	}
	Show();
}

static void Show()
{
	Engine.shown.ForEach(Console.WriteLine);
	foreach (var obj in Engine.scene)
	{
		var width = obj.name.EndsWith("Bar") ? $" width {obj.transform.localScale.x:0.00}" : "";
		Console.WriteLine($"{obj.name} {obj.transform.position.x:0.00}, {obj.transform.position.y:0.00}{width}");
	}
	Console.WriteLine();
}
