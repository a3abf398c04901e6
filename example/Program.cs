// The start: builds the game's scene, then reads commands, one a line, as the keyboard and mouse.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

var game = GameScene.Build();
Console.WriteLine("Commands: click NAME | keys K... | mouse X Y [down|up] | wait SECONDS | show");
string line;
while (!Application.hasQuit && (line = Console.ReadLine()) != null)
{
    var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (w.Length == 0) continue;
    float Number(int i) => float.Parse(w[i], CultureInfo.InvariantCulture);
    try
    {
        switch (w[0])
        {
            case "click": Console.WriteLine(game.Click(w[1])); break;
            case "keys": Input.Hold(w.Skip(1).Select(k => Enum.Parse<KeyCode>(k, true)).ToArray()); break;
            case "mouse":
                Input.mousePosition = new Vector3(Number(1), Number(2), 0);
                if (w.Length > 3) Input.mouseButton = w[3] == "down";
                break;
            case "wait": Scene.Run(Number(1)); break;
            case "show": Console.WriteLine(game.Show()); break;
            default: Console.WriteLine($"unknown command '{w[0]}'"); break;
        }
    }
    catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException)
    {
        Console.WriteLine($"can't read '{line}': {e.Message}");
    }
}
if (Application.hasQuit) Console.WriteLine("quit");
