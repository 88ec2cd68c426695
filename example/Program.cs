/*
 * Runs the game as a text session. It registers the scene builders, loads scene 0 and finishes
 * that frame, so the first scene exists before any input arrives. Then it reads one command a line
 * until the input ends or a line reads quit. tap and click each drive one frame through
 * Engine.RunFrame, and wait runs as many frames as its seconds round to at 60 a second. show
 * prints the live object tree, leaving out objects kept across scene loads.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The start of the game: does the engine's part (scenes, frames, input) and reads commands, one a
/// line: tap, click NAME, wait SECONDS, show, quit.
/// </summary>
internal static class Program
{
    private static void Main()
    {
        // The builders must be registered first, since finishing the frame below builds a scene by
        // indexing that list.
        Scenes.Register();
        Engine.loaded = index => Console.WriteLine("scene " + index);
        // LoadScene only marks scene 0 as pending; EndFrame then builds it and runs Awake at once,
        // without running a frame or moving the clock.
        SceneManager.LoadScene(0);
        Engine.EndFrame();
        string line;
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            // Splitting into at most two parts keeps the rest of the line whole, so "click Main
            // Camera" gives the name "Main Camera".
            string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
            string argument = words.Length > 1 ? words[1] : "";
            // A blank line gives no words and is skipped; argument above already falls back to ""
            // when there is only one word.
            if (words.Length == 0)
            {
                continue;
            }
            else if (words[0] == "tap")
            {
                Tap();
            }
            else if (words[0] == "click")
            {
                Click(argument);
            }
            else if (words[0] == "wait" && float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
            {
                Engine.Wait(seconds);
            }
            else if (words[0] == "show")
            {
                // Roots marked kept are skipped, and Show drops inactive objects, so only the
                // current scene's live objects print.
                Engine.roots.Where(root => !root.gameObject.kept).ToList().ForEach(root => Show(root, 0));
            }
            else
            {
                Console.WriteLine($"not a command: {line.Trim()} (tap, click NAME, wait SECONDS, show, quit)");
            }
        }
    }

    /// <summary>
    /// Presses the screen for one frame.
    /// </summary>
    internal static void Tap()
    {
        // The flag is up for exactly one frame, so a script that checks for a press sees it once.
        Input.pressed = true;
        Engine.RunFrame();
        Input.pressed = false;
    }

    /// <summary>
    /// Clicks the active button of that name and runs a frame; false when there is none or it does
    /// not take raycasts.
    /// </summary>
    internal static bool Click(string name)
    {
        GameObject target = Engine.All().FirstOrDefault(o => o.activeInHierarchy && o.name == name && o.GetComponent<Button>() != null);
        if (target == null)
        {
            Console.WriteLine($"no active button named {name}");
            return false;
        }
        // A missing Image gives null, not false, so only an Image whose raycastTarget is off
        // blocks the click.
        bool blocked = target.GetComponent<Image>()?.raycastTarget == false;
        // A CanvasGroup with blocksRaycasts off on the button or on any ancestor also blocks it.
        for (Transform t = target.transform; t != null; t = t.parent)
        {
            blocked |= t.GetComponent<CanvasGroup>()?.blocksRaycasts == false;
        }
        if (blocked)
        {
            Console.WriteLine($"{name} is not clickable");
            return false;
        }
        // Listeners run at once, in the order they were added. The frame that follows lets newly
        // woken scripts start and carries out any scene load the click asked for.
        target.GetComponent<Button>().onClick.ForEach(listener => listener());
        Engine.RunFrame();
        return true;
    }

    /// <summary>
    /// Prints one line per active object, indented two spaces per level; an inactive object hides
    /// its whole subtree. An Image's sprite wins over a SpriteRenderer's.
    /// </summary>
    private static void Show(Transform transform, int depth)
    {
        GameObject o = transform.gameObject;
        if (!o.activeInHierarchy)
        {
            return;
        }
        Text text = o.GetComponent<Text>();
        Sprite sprite = o.GetComponent<Image>()?.sprite ?? o.GetComponent<SpriteRenderer>()?.sprite;
        Console.WriteLine(new string(' ', 2 * depth) + o.name
            + (text != null ? $" text=\"{text.text}\"" : "")
            + (sprite != null ? " sprite=" + sprite.name : ""));
        foreach (Transform child in transform)
        {
            Show(child, depth + 1);
        }
    }
}
