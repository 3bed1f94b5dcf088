/*
 * Reads option pairs from the command line, registers the scenes and loads the first one, then
 * feeds standard input to Execute one line at a time. The loop ends when input runs out, quit is
 * typed or the engine stops running. Execute turns each command into an Engine call or a printout.
 * Tapping by name and show both read the GUI calls recorded in the last frame. The exit code is 2
 * for an unknown option, 1 when the first scene fails to load and 0 otherwise.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

namespace Host
{
    /// <summary>
    /// The start: builds a scene, then runs the frame loop on typed commands, one a line.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            // Options come in pairs, so the loop steps by two and a final option without a value
            // is ignored: "--scene Login --prefs" leaves the prefs path at its default.
            string scene = "Loading";
            // The default is set before the loop so that a --prefs pair can override it.
            PlayerPrefs.FilePath = "game.prefs";
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                switch (args[i])
                {
                    case "--scene":
                        scene = args[i + 1];
                        break;
                    case "--screen":
                        // The value is width x height, so 800x600 sets Screen.width to 800 and
                        // Screen.height to 600, parsed the same way whatever the machine's locale.
                        string[] size = args[i + 1].Split('x');
                        Screen.width = int.Parse(size[0], CultureInfo.InvariantCulture);
                        Screen.height = int.Parse(size[1], CultureInfo.InvariantCulture);
                        break;
                    case "--prefs":
                        PlayerPrefs.FilePath = args[i + 1];
                        break;
                    case "--ping":
                        // BuildLevel reads this each time it builds the level, so the option
                        // reaches every load of that scene.
                        Scenes.PingAddress = args[i + 1];
                        break;
                    default:
                        Console.Error.WriteLine("unknown option " + args[i]);
                        // Returns before any scene is registered or loaded.
                        return 2;
                }
            }
            // Scenes are registered before the first load, which is given only the name; if that
            // load reports false the program returns 1 without reading any input.
            Scenes.Register();
            if (!Engine.LoadScene(scene))
            {
                return 1;
            }
            string line;
            // A line is read only while the engine runs, and ReadLine gives null at end of input,
            // which also ends the loop.
            while (Engine.Running && (line = Console.In.ReadLine()) != null)
            {
                if (!Execute(line))
                {
                    break;
                }
            }
            // Quit is called only when nothing has stopped the engine already, that is after quit
            // or at end of input.
            if (Engine.Running)
            {
                Application.Quit();
            }
            return 0;
        }

        /// <summary>
        /// Runs one command; false at quit.
        /// </summary>
        public static bool Execute(string line)
        {
            // Text from the first # onward is a comment: "tap Play # start" becomes "tap Play",
            // and a blank or comment-only line does nothing and keeps the loop going.
            int hash = line.IndexOf('#');
            string command = (hash >= 0 ? line.Substring(0, hash) : line).Trim();
            if (command.Length == 0)
            {
                return true;
            }
            string[] words = command.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            // rest is the command after its first word with inner spaces kept, so "type John
            // Smith" passes "John Smith".
            string rest = command.Substring(words[0].Length).Trim();
            switch (words[0])
            {
                case "quit":
                    return false;
                case "wait":
                    Engine.RunSeconds(Number(words[1]));
                    break;
                case "tap":
                    // Exactly two numbers tap a point, so "tap 120 600" taps (120, 600); "tap Run
                    // Again" also has three words, but "Run" is not a number, so the name "Run
                    // Again" is looked up.
                    if (words.Length == 3 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float x))
                    {
                        Engine.Tap(x, Number(words[2]));
                    }
                    else
                    {
                        TapNamed(rest);
                    }
                    break;
                case "drag":
                    Engine.Drag(Number(words[1]), Number(words[2]), Number(words[3]), Number(words[4]));
                    break;
                case "key":
                    // The key name is matched to a KeyCode member ignoring case.
                    Engine.Key((KeyCode)Enum.Parse(typeof(KeyCode), rest, true));
                    break;
                case "type":
                    Engine.Type(rest);
                    break;
                case "show":
                    Show(Console.Out);
                    break;
                default:
                    Console.WriteLine("unknown command: " + words[0]);
                    break;
            }
            return true;
        }

        /// <summary>
        /// Prints the last frame's GUI calls, then the enabled renderers.
        /// </summary>
        public static void Show(TextWriter output)
        {
            // Each recorded call is printed on its own line through Call.ToString.
            foreach (GUI.Call call in Engine.LastFrame)
            {
                output.WriteLine(call);
            }
            // Renderers on inactive objects never come back, and disabled ones are skipped, so the
            // login's hidden loading text is not listed; a renderer whose object has a TextMesh
            // also prints that text.
            foreach (Renderer renderer in (Renderer[])UnityEngine.Object.FindObjectsOfType(typeof(Renderer)))
            {
                if (renderer.enabled)
                {
                    TextMesh text = renderer.GetComponent<TextMesh>();
                    output.WriteLine("Renderer " + renderer.name + (text != null ? " \"" + text.text + "\"" : string.Empty));
                }
            }
        }

        /// <summary>
        /// Taps the centre of the first thing the last frame drew under that style, texture or
        /// text name.
        /// </summary>
        private static void TapNamed(string name)
        {
            // In draw order, the first call whose Name or Text equals the whole name wins.
            GUI.Call call = Engine.LastFrame.FirstOrDefault(c => c.Name == name || c.Text == name);
            if (call == null)
            {
                Console.WriteLine("nothing drawn as " + name);
                return;
            }
            // Taps the rect's centre: a button at (100, 200) sized 80 by 40 is tapped at (140,
            // 220).
            Engine.Tap(call.Centre.x, call.Centre.y);
        }

        private static float Number(string word)
        {
            // Parsed with the invariant culture, so a decimal point is expected whatever the
            // locale; a word that is not a number throws.
            return float.Parse(word, CultureInfo.InvariantCulture);
        }
    }
}
