// Stands in for the engine's player: it builds the scenes in code (Scenes.cs), runs the frame loop
// and turns commands typed one a line into clicks, pointer and touch input, trigger contacts and time.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Player
{
    /// <summary>The fixed time step of one frame, in seconds.</summary>
    public const float Step = 0.02f;

    /// <summary>
    /// BuildScene must be set before Load(0), because Load calls it to build the start scene and
    /// then runs Start on its scripts. The pointer starts at pixel (0, 0).
    /// </summary>
    public Player()
    {
        EngineLoop.BuildScene = Scenes.Build;
        Input.mousePosition = new Vector3(0, 0, 0);
        EngineLoop.Load(0);
    }

    static void Main()
    {
        Player player = new Player();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Console.WriteLine(player.Run(line));
        }
    }

    /// <summary>Carries out one command and answers it; every command but wait and show ends with one frame.</summary>
    public string Run(string line)
    {
        // RemoveEmptyEntries makes repeated spaces harmless. A blank line gives no words, so
        // FirstOrDefault yields null and the default case answers with an unknown-command error.
        // So does a known command with the wrong number of words.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        try
        {
            switch (words.FirstOrDefault())
            {
                case "click" when words.Length == 4:
                    GameObject control = Resolve(words[1]);
                    GameObject target = Resolve(words[2]);
                    Toggle toggle = control.GetComponent<Toggle>();
                    // A refused click returns before any frame runs, so it changes nothing. An
                    // object with no Toggle is clicked as a plain button.
                    if (!control.activeInHierarchy || (toggle != null && !toggle.enabled))
                    {
                        return "refused: " + words[1] + " takes no click";
                    }
                    if (toggle != null)
                    {
                        // The Toggle flips before the message goes out, so the receiver reads the
                        // new state.
                        toggle.isOn = !toggle.isOn;
                    }
                    target.SendMessage(words[3]);
                    break;
                case "send" when words.Length == 3:
                    Resolve(words[1]).SendMessage(words[2]);
                    break;
                case "mouse" when words.Length == 3:
                    Input.mousePosition = new Vector3(Number(words[1]), Number(words[2]), 0);
                    break;
                case "touch" when words.Length == 2:
                    // The touch and the Mouse Y value last for the one frame this command ends
                    // with; Frame clears both after its updates.
                    Input.touches = new[] { new Touch { phase = TouchPhase.Moved } };
                    Input.mouseY = Number(words[1]);
                    break;
                case "enter" when words.Length == 2:
                    Collider2D trigger = Resolve(words[1]).GetComponent<Collider2D>();
                    // Find sees only active objects, so this fails once Bomb is inactive. The
                    // trigger is null when the named object has no Collider2D.
                    GameObject bomb = GameObject.Find("Bomb") ?? throw new ArgumentException("no active Bomb");
                    bomb.SendMessage("OnTriggerEnter2D", trigger);
                    break;
                case "wait" when words.Length == 2:
                    // Seconds are rounded to whole frames of Step: "wait 1" runs 50 frames, while
                    // zero or a negative time runs none and still answers ok.
                    for (int frames = (int)Math.Round(Number(words[1]) / Step); frames > 0; frames--)
                    {
                        EngineLoop.Frame(Step);
                    }
                    return "ok";
                case "show" when words.Length == 1:
                    return Show();
                default:
                    return "error: unknown command: " + line;
            }
            EngineLoop.Frame(Step);
            return "ok";
        }
        catch (Exception e)
        {
            return "error: " + e.Message;
        }
    }

    /// <summary>
    /// The invariant culture makes "0.5" parse with a dot on any machine.
    /// </summary>
    static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

    /// <summary>An object of the scene by name, active or not, then down its /i/j child indices.</summary>
    static GameObject Resolve(string path)
    {
        string[] parts = path.Split('/');
        // OrderBy puts active objects (false) ahead of inactive ones, so of two objects with one
        // name the active one wins. For example, "sanjiaoxin_canvas(Clone)/0/1" goes to the
        // clone's panel, then to that panel's child 1.
        GameObject found = EngineLoop.Objects.Where(o => o.name == parts[0]).OrderBy(o => !o.activeInHierarchy).FirstOrDefault()
            ?? throw new ArgumentException("no object " + parts[0]);
        foreach (string index in parts.Skip(1))
        {
            found = found.transform.GetChild(int.Parse(index)).gameObject;
        }
        return found;
    }

    static string Show()
    {
        StringBuilder show = new StringBuilder();
        show.Append($"scene {SceneManager.GetActiveScene().buildIndex}: points {UIScreen.shengyufenshu}, level score {UIScreen.fenshu_Lv}, "
            + $"coins {UIScreen.Coin}, best {UIScreen.oldzuigaofen}, launched {Force_Anima.isStart_Force}");
        foreach (GameObject o in EngineLoop.Objects.Where(o => o.activeInHierarchy))
        {
            Vector3 p = o.transform.position;
            Quaternion r = o.transform.rotation;
            // For a turn of θ about z alone, z = sin(θ/2) and w = cos(θ/2), so Atan2 gives θ/2 in
            // radians, and ×360/π gives θ in degrees; +360 and % 360 bring it into 0 to 360.
            // Example: -90° gives -π/4, then -90, then 270. The x and y parts are not read.
            double angle = (Math.Atan2(r.z, r.w) * 360 / Math.PI + 360) % 360;
            show.Append(FormattableString.Invariant($"\n{o.name} [{o.tag}] at ({p.x:0.##}, {p.y:0.##}) angle {angle:0.#}"));
            if (o.GetComponent<Text>() is Text text)
            {
                show.Append($" text \"{text.text}\"");
            }
            if (o.GetComponent<Toggle>() is Toggle toggle)
            {
                show.Append(toggle.isOn ? " on" : " off").Append(toggle.enabled ? "" : " disabled");
            }
            if (o.GetComponent<Animator>() is Animator animator)
            {
                show.Append(" triggers [" + string.Join(",", animator.triggers) + "]");
            }
            if (o.GetComponent<AudioSource>() is AudioSource audio)
            {
                show.Append(audio.isPlaying ? " played" : " silent").Append($" volume {audio.volume}");
            }
        }
        return show.ToString();
    }
}
