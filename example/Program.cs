using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// The start: plays Unity's part on an iPhone. It registers the build's scenes, loads scene 0 (or the scene a
/// first argument names), then runs frames on the commands it reads, one a line.
/// </summary>
public static class Program
{
    private const string Usage = "commands: wait SECONDS | click X Y | press NAME | show";

    public static void Main(string[] args)
    {
        Scenes.Register();
        Application.platform = RuntimePlatform.IPhonePlayer;
        if (args.Length > 0) Host.LoadScene(args[0]);
        else Host.LoadScene(0);

        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
            string command = words.Length > 0 ? words[0] : string.Empty;
            string rest = words.Length > 1 ? words[1].Trim() : string.Empty;
            float seconds;
            if (command == "wait" && float.TryParse(rest, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds)) Host.Run(seconds);
            else if (command == "click" && Click(rest)) { }
            else if (command == "press" && rest.Length > 0) Console.WriteLine(Host.Press(rest));
            else if (command == "show" && rest.Length == 0) Console.WriteLine(string.Join(Environment.NewLine, Host.Draw()));
            else Console.WriteLine(Usage);
        }
    }

    private static bool Click(string point)
    {
        string[] numbers = point.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        float x, y;
        if (numbers.Length != 2 || !float.TryParse(numbers[0], NumberStyles.Float, CultureInfo.InvariantCulture, out x) || !float.TryParse(numbers[1], NumberStyles.Float, CultureInfo.InvariantCulture, out y)) return false;
        Host.Click(x, y);
        return true;
    }
}
