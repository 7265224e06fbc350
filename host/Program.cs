// The start: plays Unity's part for the game. Loads the menu scene, then runs one typed command a
// line until its input ends or the game quits; Debug.Log lines print as they come.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

// The server lives until the end of the program, so the leaderboard URLs that Setup builds from
// its url keep being answered.
using var scoreoid = new ScoreoidServer();
// The first argument names the PlayerPrefs file; without one, playerprefs.txt in the working
// directory is used.
Scenes.Setup(args.Length > 0 ? args[0] : "playerprefs.txt", scoreoid.url);
Engine.Load("mainMenufinal");
string line;
while (!Engine.quit && (line = Console.ReadLine()) != null)
{
    // The line splits into at most three words: the command, an object name and the rest of the
    // line kept whole, so "type statusText hello there" gives the text "hello there".
    var words = line.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
    // The target is looked up for every command, with an empty name when there is no second word,
    // so it is null for commands such as wait.
    var target = Engine.Find(words.ElementAtOrDefault(1) ?? "");
    switch (words.FirstOrDefault())
    {
        case null:
            break;
        // A missing number, or one that fails to parse, falls through to the help text. Run rounds
        // seconds to whole frames of Engine.step: wait 1 runs 50 frames of 0.02, and wait 0.005
        // runs none.
        case "wait" when words.Length > 1 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var seconds):
            Engine.Run(seconds);
            break;
        // The key is held for exactly one frame, so Input.GetKey sees it only in that frame's
        // Update.
        case "key" when Enum.TryParse<KeyCode>(words.ElementAtOrDefault(1), out var key):
            Engine.keys.Add(key);
            Engine.Frame();
            Engine.keys.Clear();
            break;
        // This case comes before the per-command cases, so they can use target without a null
        // check.
        case "tap" or "type" or "show" when target == null:
            Console.WriteLine($"{words.ElementAtOrDefault(1)} is not there");
            break;
        // A tap on an object that is inactive, or under an inactive parent, is refused, since
        // Engine would not update it either.
        case "tap" when !target.activeInHierarchy:
            Console.WriteLine($"{target.name} is not active");
            break;
        case "tap":
            target.SendMessage(words.Length > 2 ? words[2] : "OnClick");
            break;
        // A type on an object with no text mesh matches no case and prints the help.
        case "type" when target.GetComponent<tk2dTextMesh>() is tk2dTextMesh mesh:
            mesh.text = words.Length > 2 ? words[2] : "";
            mesh.Commit();
            break;
        case "show":
            var shown = target.GetComponent<tk2dTextMesh>()?.shownText;
            Console.WriteLine($"{target.name}: active {target.activeInHierarchy}, position {target.transform.position}" + (shown == null ? "" : $", text \"{shown}\""));
            break;
        default:
            Console.WriteLine("commands: wait SECONDS | tap OBJECT [MESSAGE] | key KEY | type OBJECT TEXT | show OBJECT");
            break;
    }
}
// Quit saves PlayerPrefs to the store file, so this also saves when input ends before the game
// quits.
Application.Quit();
