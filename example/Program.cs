// Stand-in for the Unity engine's part: builds each scene's objects as the scene would hold them,
// fills their texture fields with blank placeholders, wakes them, and turns typed commands into
// the scenes' button clicks. Run from the repo root, so that Assets/Resources is found there.
using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

const string Commands = "commands: next, prev, play, find, move X Y W H, save, load SCENE, quit";
// The Application.quitting handler clears this, and MenuTests shows that Quit.quit raises that
// event. The loop checks the flag, so no Step runs after quitting.
bool running = true;
Application.quitting += () => running = false;
// One object shared by every scene holds the load and quit scripts. Build never replaces it, so
// those two commands work everywhere.
GameObject buttons = new GameObject();
SceneLoader sceneLoader = buttons.AddComponent<SceneLoader>();
Quit quit = buttons.AddComponent<Quit>();
// These three are non-null only while their scene is active. Build resets them, and the command
// guards use null to tell which scene's words apply.
LevelChangeSelected menu = null;
LoadGameplay loadGameplay = null;
GameController game = null;
// Name of the scene last built. Step compares the active scene's name with it to detect a switch.
string shown = null;

SceneManager.LoadScene("Title");
// MenuTests shows that waking TitleScreen switches to MainMenu, so this first Step builds Title
// and then MainMenu.
Step();
while (running)
{
    // End of input gives null and counts as quit, so the loop ends instead of spinning.
    string[] words = (Console.ReadLine() ?? "quit").Split(' ', StringSplitOptions.RemoveEmptyEntries);
    // Every word is parsed, the command word too, and non-numbers become NaN. For example, "move
    // 10 -5 40 20" gives NaN, 10, -5, 40, 20.
    float[] numbers = Array.ConvertAll(words, word =>
        float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out float number) ? number : float.NaN);
    switch (words.Length > 0 ? words[0] : "")
    {
        case "next" when menu != null: menu.changeLevel(true); break;
        // Each scene name lists the words that work there, and any word not accepted in the
        // current scene prints the list. For example, "next" outside the menu or "move" with a
        // missing or non-numeric value prints it.
        case "prev" when menu != null: menu.changeLevel(false); break;
        case "play" when loadGameplay != null: loadGameplay.LoadScene(); break;
        case "find" when game != null: game.setNextImage(); break;
        // Needs exactly four numbers after the word. Only x and y are overwritten, so z keeps its
        // value.
        case "move" when game != null && numbers.Length == 5 && !Array.Exists(numbers[1..], float.IsNaN):
            // The cast holds because every stub GameObject's transform is the RectTransform made
            // in its constructor.
            RectTransform button = (RectTransform)game.button.transform;
            Vector3 position = button.localPosition;
            position.x = numbers[1];
            position.y = numbers[2];
            button.localPosition = position;
            button.sizeDelta = new Vector2(numbers[3], numbers[4]);
            break;
        case "save" when game != null: game.Save(); break;
        // Any name is accepted. A name that Build does not know gets an empty root with no
        // scripts.
        case "load" when words.Length == 2: sceneLoader.LoadScene(words[1]); break;
        case "quit": quit.quit(); break;
        default: Console.WriteLine(Commands); break;
    }
    // Stepping after each command picks up a scene switch that the command made.
    if (running) Step();
}

// Builds and wakes each scene that becomes active, then prints what the screen shows.
void Step()
{
    // Loops because waking one scene can switch to another, as Title does to MainMenu. It stops
    // once the scene stays put after its build.
    while (SceneManager.GetActiveScene().name != shown)
    {
        shown = SceneManager.GetActiveScene().name;
        Build(shown);
    }
    Console.WriteLine("scene: " + shown);
    if (menu != null) Console.WriteLine("level picture: " + menu.gameObject.GetComponent<RawImage>().texture.name);
    if (game != null)
    {
        RawImage hint = game.searchImageObject.GetComponent<RawImage>();
        RectTransform hintRect = (RectTransform)hint.transform, button = (RectTransform)game.button.transform;
        Console.WriteLine("level picture: " + game.levelMap.GetComponent<RawImage>().texture.name);
        // The hint texture may be null, for example on a level with no hint fields.
        Console.WriteLine($"hint: {hint.texture?.name} {hintRect.sizeDelta.x}x{hintRect.sizeDelta.y}");
        Console.WriteLine($"button: at {button.localPosition.x},{button.localPosition.y} size {button.sizeDelta.x}x{button.sizeDelta.y}");
    }
}

void Build(string scene)
{
    // Clearing these stops the previous scene's scripts from receiving commands.
    menu = null;
    loadGameplay = null;
    game = null;
    GameObject root = new GameObject();
    switch (scene)
    {
        case "Title":
            root.AddComponent<TitleScreen>();
            break;
        case "MainMenu":
            RawImage picture = root.AddComponent<RawImage>();
            menu = root.AddComponent<LevelChangeSelected>();
            menu.images = 14;
            // Runs before getLevel, so the picture fields it may return are already filled.
            Placeholders(menu, 800, 600);
            picture.texture = menu.getLevel();
            loadGameplay = root.AddComponent<LoadGameplay>();
            loadGameplay.controller = root;
            break;
        case "Gameplay":
            game = root.AddComponent<GameController>();
            game.levelMap = new GameObject();
            game.levelMap.AddComponent<RawImage>();
            game.searchImageObject = new GameObject();
            game.searchImageObject.AddComponent<RawImage>();
            game.button = new GameObject();
            // LoadGameplay keeps the chosen level in a static, which MenuTests shows is set when
            // play is pressed.
            game.lvl = LoadGameplay.levelNumber;
            Placeholders(game, 100, 100);
            break;
    }
    // Reaches Awake, private ones too, on each component of the root only. The child objects made
    // for Gameplay are not woken.
    root.SendMessage("Awake");
}

// The inspector's part: a blank texture named after each Texture2D field.
void Placeholders(MonoBehaviour script, int width, int height)
{
    // GetFields with no flags returns public fields only.
    foreach (FieldInfo field in script.GetType().GetFields())
    {
        // Naming each texture after its field lets Step print which picture is shown.
        if (field.FieldType == typeof(Texture2D)) field.SetValue(script, new Texture2D(width, height) { name = field.Name });
    }
}
