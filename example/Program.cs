/*
 * Drives the game from standard input. It registers the two scene builders, loads the first, then
 * reads one command per line until input ends or the game quits. Commands set the shared Input
 * state: axes, mouse position, and a fire press that lasts one frame. Other commands invoke a
 * button's click action from the table Scenes fills, set a slider's value, advance frames, or
 * print the visible texts, sliders, mixer levels and enabled colliders. No frame runs between
 * commands except through wait, so input set by move, aim or fire takes effect only when frames
 * are run.
 */
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

// The host's part: loads the scenes, turns typed commands into the keyboard, mouse and clicks, runs
// the frames and prints what the screen shows.
public static class Program
{
    public static void Main()
    {
        Load(0);
        // Load's frame builds the menu only at its end, after that frame's messages went out, so
        // this second frame is the first to send Start and Update to the menu's scripts.
        Engine.Frame();
        string line;
        // The quitting flag is checked before each read, so once Application.Quit has run no
        // further line is read; end of input also stops the loop.
        while (!Application.quitting && (line = Console.ReadLine()) != null)
        {
            Command(line);
        }
    }

    public static void Load(int scene)
    {
        // The builders are added only on the first load, in build order, so index 0 is the menu
        // and index 1 the game.
        if (SceneManager.scenes.Count == 0)
        {
            SceneManager.scenes.Add(Scenes.Menu);
            SceneManager.scenes.Add(Scenes.Game);
        }
        // LoadScene only records the index; the frame below destroys every object and builds the
        // requested scene at its end.
        SceneManager.LoadScene(scene);
        Engine.Frame();
    }

    public static void Command(string line)
    {
        // Runs of spaces are dropped, so a blank line gives an empty array and words[0] throws
        // IndexOutOfRangeException, which the catch reports as unreadable.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        try
        {
            switch (words[0])
            {
                case "move":
                    // Axis values stay set across frames until the next move command changes them.
                    Input.axes["Horizontal"] = Number(words[1]);
                    Input.axes["Vertical"] = Number(words[2]);
                    break;
                case "aim":
                    // Screen pixels of the 200 by 200 camera made in Scenes.Game: aim 100 100 is
                    // straight below the camera, and aim 200 100 is 10 units toward +x, at 0.1
                    // units per pixel.
                    Input.mousePosition = new Vector3(Number(words[1]), Number(words[2]), 0);
                    break;
                case "fire":
                    // The press is seen only during the next frame, because every frame clears the
                    // set at its end.
                    Input.buttons.Add("Fire1");
                    break;
                case "click":
                    // Find skips inactive objects, so a button on a hidden screen cannot be
                    // clicked until that screen is shown.
                    GameObject button = GameObject.Find(words[1]);
                    if (button != null && Scenes.buttons.TryGetValue(button, out Action onClick))
                    {
                        onClick();
                    }
                    else
                    {
                        Console.WriteLine("no button " + words[1] + " on screen");
                    }
                    break;
                case "slide":
                    Slider slider = GameObject.Find(words[1])?.GetComponent<Slider>();
                    if (slider != null)
                    {
                        // Setting the value the slider already has raises no change event.
                        slider.value = Number(words[2]);
                    }
                    else
                    {
                        Console.WriteLine("no slider " + words[1] + " on screen");
                    }
                    break;
                case "wait":
                    // Each frame advances game time by 0.02 times timeScale, so wait 50 is one
                    // second at normal speed; a count of zero or less runs nothing.
                    for (int i = int.Parse(words[1]); i > 0 && !Application.quitting; i--)
                    {
                        Engine.Frame();
                    }
                    break;
                case "show":
                    Show();
                    break;
                default:
                    Console.WriteLine("unknown command: " + line);
                    break;
            }
        }
        catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
        {
            Console.WriteLine("can't read: " + line);
        }
    }

    static float Number(string word)
    {
        // Invariant culture, so 0.5 reads as a half whatever the machine's locale.
        return float.Parse(word, CultureInfo.InvariantCulture);
    }

    static void Show()
    {
        // Only components on objects active in the hierarchy are found, so hidden screens print
        // nothing.
        foreach (Text text in Object.FindObjectsOfType<Text>())
        {
            Console.WriteLine(text.text);
        }
        foreach (Slider slider in Object.FindObjectsOfType<Slider>())
        {
            Console.WriteLine(slider.gameObject.name + " slider: " + slider.value.ToString(CultureInfo.InvariantCulture));
        }
        // A level never set prints as 0, since the failed lookup leaves the out value at its
        // default.
        Scenes.mixer.GetFloat("Music", out float music);
        Scenes.mixer.GetFloat("Sound", out float sound);
        Console.WriteLine(FormattableString.Invariant($"mixer: Music {music} Sound {sound}"));
        foreach (Collider collider in Object.FindObjectsOfType<Collider>())
        {
            if (collider.enabled)
            {
                Vector3 at = collider.transform.position;
                // Only x and z are printed, with one decimal, because play happens on the ground
                // plane and y is height.
                Console.WriteLine(FormattableString.Invariant($"{collider.gameObject.name} at {at.x:0.0} {at.z:0.0}"));
            }
        }
    }
}
