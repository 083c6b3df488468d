// Does Unity's part for the game: builds the scenes, feeds typed keys and button clicks,
// steps frames and prints one line of what the screen would show after every command.
using System;
using System.Linq;
using UnityEngine;

// Each input line is split into lowercase words and checked against the scene now loaded. A key
// set plus a frame count holds those keys for that many steps. Play and exit need the menu,
// restart and menu need the game-over panel to show, and look lists the active objects. Other
// input is echoed and skips the status line. Reading stops at end of input or once Engine.Quit is
// set.
Scenes.Register();
Engine.LoadScene(0);
Console.WriteLine("Commands: KEYS FRAMES (w a s d space escape joined by +, or -), play, exit, restart, menu, look");
string line;
while (!Engine.Quit && (line = Console.ReadLine()) != null)
{
    var words = line.Trim().ToLowerInvariant().Split(' ', StringSplitOptions.RemoveEmptyEntries);
    var player = GameObject.Find("Player")?.GetComponent<Player>();
    var menu = GameObject.Find("MainMenu")?.GetComponent<MainMenu>();
    bool panel = player != null && player.Panel.activeSelf;
    var command = words.Length == 1 ? words[0] : "";
    // For example "w+d 30" holds W and D for 30 steps and "- 10" holds nothing for 10; a count of
    // 0 steps nothing and only prints the status.
    if (words.Length == 2 && int.TryParse(words[1], out int frames) && frames >= 0 && Keys(words[0]) is KeyCode[] keys)
    {
        // Clearing first releases the previous command's keys, so the first new step reports them
        // as let go.
        Engine.Held.Clear();
        Engine.Held.UnionWith(keys);
        for (int i = 0; i < frames && !Engine.Quit; i++) Engine.Step();
    }
    else if (command == "play" && menu != null) Click(menu.Play);
    else if (command == "exit" && menu != null) Click(menu.Exit);
    else if (command == "restart" && panel) Click(player.Restart);
    else if (command == "menu" && panel) Click(player.MainMenu);
    else if (command == "look")
    {
        foreach (var o in Engine.Objects.Where(o => o.activeSelf)) Console.WriteLine($"  {o.name} [{o.tag}] {o.transform.position}");
    }
    else
    {
        Console.WriteLine($"not a command here: {line}");
        continue;
    }
    Console.WriteLine(Status());
}

// A button's click is handled within a frame; the next frame is the first one a loaded scene shows.
static void Click(Action button)
{
    button();
    Engine.Step();
    Engine.Step();
}

// Keys gives null for an empty part, a part not starting with a letter, or a name not in KeyCode,
// with case ignored. The letter test keeps numbers out, as in "w+3", which Enum.TryParse would
// otherwise accept.
static KeyCode[] Keys(string word)
{
    if (word == "-") return Array.Empty<KeyCode>();
    var names = word.Split('+');
    return names.All(n => n.Length > 0 && char.IsLetter(n[0]) && Enum.TryParse<KeyCode>(n, true, out _))
        ? names.Select(n => Enum.Parse<KeyCode>(n, true)).ToArray()
        : null;
}

static string Status()
{
    var player = GameObject.Find("Player")?.GetComponent<Player>();
    if (player == null) return $"scene {Application.loadedLevel}: main menu (play, exit)";
    var ui = GameObject.Find("UI").GetComponent<UI>();
    var music = new[] { "1", "2", "3" }.First(m => !GameObject.Find(m).GetComponent<AudioSource>().mute);
    var t = player.transform;
    return FormattableString.Invariant($"scene {Application.loadedLevel} | kilo {ui.kiloText.text} | lives {ui.CanText.text} | oyster {ui.Sureist.text} | high {ui.High.text} | score {ui.Your.text}")
        + FormattableString.Invariant($" | player ({t.position.x:0.00}, {t.position.y:0.00}) scale {t.localScale.x:0.00} | shell {(player.Kabuk ? "closed" : "open")}")
        + $" | music {music} | panel {(player.Panel.activeSelf ? "shown (restart, menu)" : "hidden")}";
}
