/*
 * Register fills Engine.Scenes so that each builder's list index is its scene number, and Game
 * creates the game scene's objects and sets the fields their components read. Other code finds
 * several of these objects by name (Player, MainMenu, UI, tracks 1 to 3, 21), so those names must
 * stay. Make, Sound and Text each create one named object with a trigger box, an audio source or a
 * text.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's part of the two scenes, built in code as the editor's scene files would hold them:
/// 0 the main menu, 1 the game. Nothing is drawn, so no object has art.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        // Clearing makes a second call, as each test's constructor makes, replace the builders
        // rather than append two more at indexes 2 and 3.
        Engine.Scenes.Clear();
        Engine.Scenes.Add(() => new GameObject("MainMenu").AddComponent<MainMenu>());
        Engine.Scenes.Add(Game);
    }

    static void Game()
    {
        // The 5 by 5 box times the 0.2 scale makes a 1 by 1 trigger centred on the player.
        var player = Make("Player", 0, 0, "Player", 5, 5);
        player.transform.localScale = new Vector3(0.2f, 0.2f, 0.2f);
        var script = player.AddComponent<Player>();
        player.AddComponent<SpriteRenderer>();
        player.AddComponent<Animator>();
        script.KapHizi = 4;
        // The game-over panel; its Restart and Main Menu buttons are the typed commands.
        script.Panel = new GameObject("Panel");

        new GameObject("Sesler").AddComponent<Sesler>().Audio = new[] { Sound("eat", 0.5f), Sound("shell", 0.5f), Sound("swim", 1) };
        new GameObject("21").AddComponent<ParticleSystem>();
        foreach (var music in new[] { "1", "2", "3" }) Sound(music, 0).mute = music != "1";

        var kamera = Make("Camera", 0, 0, "Kamera", 18, 10).AddComponent<Kamera>();
        kamera.Balik = player.transform;
        kamera.TakipHizi = 0.1f;

        var ui = new GameObject("UI").AddComponent<UI>();
        (ui.kiloText, ui.CanText, ui.Sureist, ui.High, ui.Your) = (Text("kilo"), Text("lives"), Text("oyster"), Text("high"), Text("score"));

        var spawn = new GameObject("Spawn").AddComponent<Spawn>();
        spawn.Player = player.transform;
        spawn.BaloncukSSure = 1;
        // The prefab stays out of the scene list, so it gets no frames. The Boloncuk added to it
        // below is copied into every clone that Instantiate makes.
        spawn.Baloncuk = Engine.Prefab("Baloncuk");
        var bubble = spawn.Baloncuk.AddComponent<Boloncuk>();
        (bubble.YHizi, bubble.YanHizi, bubble.YanSure) = (1, 0.5f, 1);

        // Five seaweeds stand at x = -14, -7, 0, 7 and 14, each with four stage objects that start
        // inactive and have no trigger of their own.
        for (int x = -14; x <= 14; x += 7)
        {
            var yosun = Make("Yosun", x, -4.5f, "Yosun", 1, 2).AddComponent<Yosun>();
            yosun.Yosunlar = new GameObject[4];
            for (int stage = 0; stage < 4; stage++)
            {
                yosun.Yosunlar[stage] = new GameObject("Yosun stage " + stage);
                yosun.Yosunlar[stage].transform.position = yosun.transform.position;
                yosun.Yosunlar[stage].SetActive(false);
            }
        }

        foreach (var (x, y) in new[] { (-6f, 1f), (4f, 2f), (10f, -1f) })
        {
            var fish = Make("Dost", x, y, "+Balik", 4, 2);
            fish.AddComponent<Dost>();
            // Only the fish and the borders below hold a 3D Collider, so the borders meet nothing
            // else; the player's 2D box never touches them.
            fish.AddComponent<Collider>().size = new Vector3(4, 2, 1);
        }
        foreach (var (x, y, width, height) in new[] { (-18f, 0.5f, 1f, 14f), (18f, 0.5f, 1f, 14f), (0f, 6.5f, 38f, 1f), (0f, -5.5f, 38f, 1f) })
        {
            var border = new GameObject("Sinir") { tag = "Sinir" };
            border.transform.position = new Vector3(x, y, 0);
            border.AddComponent<Collider>().size = new Vector3(width, height, 1);
        }

        var oyster = Make("istiridye", 0, -4, "istiridye", 1, 1);
        oyster.AddComponent<istiritye>();
        oyster.AddComponent<SpriteRenderer>();

        // The predator starts at x 40 and the piranha at x -25, both outside the borders at x -18
        // and 18.
        foreach (var (x, pirana) in new[] { (40f, false), (-25f, true) })
        {
            var dusman = Make(pirana ? "Pirana" : "Dusman", x, 0, "-Balik", 3, 1.5f).AddComponent<Dusman>();
            (dusman.Ac, dusman.Kapa) = (new GameObject("Ac"), new GameObject("Kapa"));
            (dusman.PlayerTransform, dusman.pirana) = (player.transform, pirana);
            (dusman.Hizi, dusman.SaldiriMesafesi) = (pirana ? 2f : 1.5f, 4);
        }
    }

    /// <summary>An object at (x, y) with a 2D box trigger of that size.</summary>
    static GameObject Make(string name, float x, float y, string tag, float width, float height)
    {
        var o = new GameObject(name) { tag = tag };
        o.transform.position = new Vector3(x, y, 0);
        o.AddComponent<Collider2D>().size = new Vector3(width, height, 1);
        return o;
    }

    static AudioSource Sound(string name, float length)
    {
        var source = new GameObject(name).AddComponent<AudioSource>();
        source.clipLength = length;
        return source;
    }

    static Text Text(string name) => new GameObject(name).AddComponent<Text>();
}
