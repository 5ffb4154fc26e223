// The example host: it does the engine's part for the bus game's scripts and no more. It registers
// the two scenes in build order, loads "menu", then reads commands from standard input, one a
// line, each followed by one frame of 1/30 s; end of input ends it.
//   click NAME               press that button, when it is interactable
//   send NAME METHOD [NUMBER] SendMessage to that object (an event the scene or the editor delivers)
//   drive X Z                the bus stands at X, 0, Z (the stand-in for driving it there)
//   wait SECONDS             frames of 1/30 s
//   show                     the scene, the bus, the arrow, the UI's state and the traffic
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host
{
    public static void Main()
    {
        Start();
        string line;
        while ((line = Console.ReadLine()) != null)
            Run(line);
    }

    public static void Start()
    {
        Engine.scenes.Clear();
        Engine.scenes.Add(new KeyValuePair<string, Action>("menu", Scenes.Menu));
        Engine.scenes.Add(new KeyValuePair<string, Action>("game", Scenes.Game));
        SceneManager.LoadScene("menu");
        Engine.Frame();
    }

    public static void Run(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        int frames = 1;
        try
        {
            switch (words[0])
            {
                case "click":
                    Button button = Find(words[1]).GetComponent<Button>();
                    if (button.interactable) button.onClick.Invoke();
                    else Console.WriteLine(words[1] + " is not interactable");
                    break;
                case "send":
                    Find(words[1]).SendMessage(words[2], words.Length > 3 ? (object)Number(words[3]) : null);
                    break;
                case "drive":
                    Find("Bus").transform.position = new Vector3(Number(words[1]), 0, Number(words[2]));
                    break;
                case "wait":
                    frames = (int)Math.Round(Number(words[1]) / Engine.frameLength);
                    break;
                case "show":
                    Show();
                    break;
                default:
                    Console.WriteLine("unknown command: " + words[0]);
                    break;
            }
        }
        catch (Exception e) when (e is NullReferenceException || e is IndexOutOfRangeException || e is FormatException)
        {
            Console.WriteLine("can't do '" + line + "': no such active object, or a word is missing");
        }
        for (int i = 0; i < frames; i++)
            Engine.Frame();
    }

    static GameObject Find(string name)
    {
        GameObject found = GameObject.Find(name);
        if (found == null) throw new NullReferenceException();
        return found;
    }

    static float Number(string word)
    {
        return float.Parse(word, CultureInfo.InvariantCulture);
    }

    static string Place(Vector3 p)
    {
        return string.Format(CultureInfo.InvariantCulture, "({0:0.#}, {1:0.#}, {2:0.#})", p.x, p.y, p.z);
    }

    // Objects switched on whose panel is hidden are listed too, marked "hidden".
    static void Show()
    {
        Console.WriteLine("scene " + Engine.scene + ", time scale " + Time.timeScale);
        GameObject bus = GameObject.Find("Bus");
        if (bus != null)
        {
            GameObject arrow = GameObject.Find("Arrow");
            Transform target = arrow == null ? null : arrow.GetComponent<Arrow>().tar;
            Console.WriteLine("bus at " + Place(bus.transform.position) + ", arrow to " + (target == null ? "-" : target.name));
        }
        foreach (GameObject o in Engine.objects)
        {
            if (!o.activeSelf) continue;
            List<string> parts = new List<string>();
            Text text = o.GetComponent<Text>();
            if (text != null) parts.Add("text \"" + text.text + "\"" + (text.enabled ? "" : " off"));
            Image image = o.GetComponent<Image>();
            if (image != null) parts.Add("fill " + image.fillAmount.ToString("0.00", CultureInfo.InvariantCulture) + (image.enabled ? "" : " off"));
            Button button = o.GetComponent<Button>();
            if (button != null) parts.Add(button.interactable ? "button on" : "button off");
            if (parts.Count > 0)
                Console.WriteLine("  " + o.name + ": " + string.Join(", ", parts) + (o.activeInHierarchy ? "" : " (hidden)"));
        }
        foreach (GameObject car in GameObject.FindGameObjectsWithTag("car"))
            Console.WriteLine("  car " + car.name + " at " + Place(car.transform.position) + " to " + car.GetComponent<Car>().current_wp.name);
    }
}
