/*
 * Runs the program: it sets the save folder, registers the built scenes, loads Intro and then
 * steps frames in a loop while a background thread queues lines read from standard input. At most
 * one queued line runs before each frame, and only once any wait set by a wait line has passed;
 * when input has ended and the queue is empty the application quits. Command splits each line into
 * a word and an argument, Tap checks that the named button is present, active, interactable and
 * uncovered before invoking it, and Show prints the visible state of each active object.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Threading;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The start: does Unity's part and no more. It builds the scenes, runs the frames, carries out a
/// typed line at the start of a frame and prints the screen.
/// </summary>
public static class Player
{
    static readonly Stopwatch _clock = Stopwatch.StartNew();
    /// <summary>
    /// Starts at 0, so the first line runs without waiting.
    /// </summary>
    static double _waitUntil;

    public static void Main(string[] args)
    {
        // UTF-8 without a byte order mark, so non-ASCII item names print as text and the output
        // starts with no marker bytes.
        Console.OutputEncoding = new UTF8Encoding(false);
        Application.persistentDataPath = args.Length > 0 ? args[0] : "save";
        Scenes.Register();
        SceneManager.LoadScene("Intro");
        Engine.Frame();

        BlockingCollection<string> lines = new BlockingCollection<string>();
        Thread reader = new Thread(() =>
        {
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                lines.Add(line);
            }
            lines.CompleteAdding();
        });
        // A background thread does not keep the process alive, so ending the loop lets the program
        // exit even while ReadLine is blocked.
        reader.IsBackground = true;
        reader.Start();

        while (!Engine.hasQuit)
        {
            // While a wait is pending, lines stay queued but frames keep running.
            if (_clock.Elapsed.TotalSeconds >= _waitUntil)
            {
                // TryTake does not block: with nothing queued the frame still runs.
                if (lines.TryTake(out string line))
                {
                    Command(line);
                }
                else if (lines.IsCompleted)
                {
                    // Input has ended and every line has been taken.
                    Application.Quit();
                }
            }
            if (!Engine.hasQuit)
            {
                Engine.Frame();
                // Each pass sleeps 10 ms, so frames follow the clock instead of running as fast as
                // possible.
                Thread.Sleep(10);
            }
        }
    }

    public static void Command(string line)
    {
        // Splits at the first space only: "wait 2.5" gives "wait" and "2.5", and a blank line
        // gives "", which is ignored.
        string[] words = line.Trim().Split(new[] { ' ' }, 2);
        string argument = words.Length > 1 ? words[1].Trim() : string.Empty;
        switch (words[0])
        {
            case "tap":
                string refused = Tap(argument);
                if (refused != null)
                {
                    Console.WriteLine(refused);
                }
                break;
            case "key":
                // Enum.TryParse matches KeyCode names case-sensitively and also accepts numbers.
                if (Enum.TryParse(argument, out KeyCode key))
                {
                    Input.PressKey(key);
                }
                else
                {
                    Console.WriteLine("no key " + argument);
                }
                break;
            case "wait":
                double seconds;
                // Invariant culture reads 2.5 with a dot everywhere; an unparsable argument leaves
                // seconds at 0, so the wait ends at once.
                double.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds);
                _waitUntil = _clock.Elapsed.TotalSeconds + seconds;
                break;
            case "pause":
                // Pauses and resumes at once, within the same line.
                Engine.Pause(true);
                Engine.Pause(false);
                break;
            case "show":
                Show();
                break;
            case "quit":
                Application.Quit();
                break;
            case "":
                break;
            default:
                Console.WriteLine("unknown line: " + line);
                break;
        }
    }

    /// <summary>
    /// Presses the Button of that name, as a finger on the screen would. Returns why a tap is
    /// refused, or null.
    /// </summary>
    public static string Tap(string name)
    {
        // An active match wins; an inactive one is found only so the reply can say it is off
        // screen instead of missing. With duplicate names the first in Engine.objects is used.
        GameObject target = Engine.objects.Find(o => o.name == name && o.activeInHierarchy && o.GetComponent<Button>() != null)
            ?? Engine.objects.Find(o => o.name == name && o.GetComponent<Button>() != null);
        if (target == null)
        {
            return "no button " + name;
        }
        Button button = target.GetComponent<Button>();
        if (!target.activeInHierarchy)
        {
            return name + " is not on the screen";
        }
        if (!button.interactable)
        {
            return name + " can't be tapped now";
        }
        if (IsCovered(target))
        {
            return name + " is covered";
        }
        button.onClick.Invoke();
        return null;
    }

    /// <summary>
    /// Whether an active object holding an Image lies over it: a later sibling of it or of one of
    /// its parents, as Unity draws later siblings on top and its raycast stops at the first Image.
    /// </summary>
    static bool IsCovered(GameObject target)
    {
        // Walks from the target up to its root; at each level the siblings are all objects with
        // the same parent in Engine.objects order, which for a root means every root object.
        for (Transform place = target.transform; place != null; place = place.parent)
        {
            List<GameObject> siblings = Engine.objects.FindAll(o => o.transform.parent == place.parent);
            // Only objects after this one count, and only their own Image, not their children's;
            // inactive ones are skipped.
            if (siblings.Skip(siblings.IndexOf(place.gameObject) + 1).Any(o => o.activeInHierarchy && o.GetComponent<Image>() != null))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// A line for each object on the screen that shows something.
    /// </summary>
    public static void Show()
    {
        // Iterates over a copy, so the list may change while printing.
        foreach (GameObject obj in Engine.objects.ToArray())
        {
            if (!obj.activeInHierarchy)
            {
                continue;
            }
            List<string> shown = new List<string>();
            Text text = obj.GetComponent<Text>();
            Image image = obj.GetComponent<Image>();
            Slider slider = obj.GetComponent<Slider>();
            Button button = obj.GetComponent<Button>();
            AudioSource audio = obj.GetComponent<AudioSource>();
            Animator animator = obj.GetComponent<Animator>();
            if (text != null)
            {
                shown.Add("\"" + text.text.Replace("\n", " / ") + "\"");
            }
            if (image != null && image.enabled)
            {
                // Fill shows at most two decimals, and color only when not white, e.g. the Intro's
                // transparent PC panels.
                shown.Add("image " + (image.sprite == null ? "-" : image.sprite.name) + " fill " + image.fillAmount.ToString("0.##") + (image.color.Equals(Color.white) ? string.Empty : " color " + image.color));
            }
            if (slider != null)
            {
                shown.Add("slider " + slider.value + "/" + slider.maxValue);
            }
            if (button != null)
            {
                shown.Add(button.interactable ? "button" : "button (off)");
            }
            if (audio != null && audio.isPlaying)
            {
                shown.Add("playing " + audio.clip.name);
            }
            if (animator != null && animator.values.Count > 0)
            {
                shown.Add("animator " + string.Join(" ", animator.values));
            }
            if (shown.Count > 0)
            {
                Console.WriteLine(obj.name + ": " + string.Join(", ", shown));
            }
        }
    }
}
