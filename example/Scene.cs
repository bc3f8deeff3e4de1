// Does the host's part that Unity does from the scene file: builds the piano's scene in code, sets
// the fields the Inspector would set, and turns typed words into touches and button taps.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Keeps references to the objects it builds, so that Do can route each word to them and Show can
/// read their state without searching the scene.
/// </summary>
public class Scene
{
    /// <summary>
    /// Keyed by object name, such as "C#↑_button", which is also the word typed after touch or
    /// release.
    /// </summary>
    public Dictionary<string, GameObject> keys = new Dictionary<string, GameObject>();
    public Dictionary<string, Action> buttons;
    public Text chord, time_interval, start_label, bpm_label, record_label, vibe_label;
    public GameObject line, talk_balloon;
    public Animator animator;
    public List<GameObject> bars;
    /// <summary>
    /// Keys touched and not yet released, in touch order; its count stands for the fingers on the
    /// screen.
    /// </summary>
    List<string> held = new List<string>();
    /// <summary>
    /// How many entries of AndroidJavaObject.calls Show has already printed, so that each Show
    /// lists only the newer ones.
    /// </summary>
    int phone_calls_shown;

    public Scene()
    {
        // Must come before the first new GameObject, because each GameObject adds itself to
        // PlayerLoop.objects as it is made.
        PlayerLoop.Clear();
        Load_Beat load_Beat = new GameObject("Main Camera").AddComponent<Load_Beat>();
        load_Beat.beat = new GameObject("beat");
        // The marker the others are cloned from moves left above the line's height.
        load_Beat.beat.transform.position = new Vector3(0, 20, 0);
        // A collider's box is its position ± scale / 2, so this template spans y 16.5 to 23.5 and
        // never meets the line's 3.5 to 10.5.
        load_Beat.beat.transform.localScale = new Vector3(1, 7, 0);
        load_Beat.beat.AddComponent<Collider>();
        Beat_Move beat_Move = load_Beat.beat.AddComponent<Beat_Move>();
        // The starting tempo; in the tests, two bpm- taps take it to 110.
        beat_Move.recive_bpm = 120;
        beat_Move.text = bpm_label = Label("Bpm", "");

        line = new GameObject("line");
        line.transform.position = new Vector3(0, 7, 0);
        line.transform.localScale = new Vector3(1, 7, 0);
        line.AddComponent<Renderer>();
        line.AddComponent<Collider>();
        talk_balloon = new GameObject("talk_balloon_1");
        // The balloon's resting state; the tests expect it to come back to VisibleInsideMask after
        // a marker has passed.
        talk_balloon.AddComponent<SpriteRenderer>().maskInteraction = SpriteMaskInteraction.VisibleInsideMask;
        line.AddComponent<M_Line_Events>().talk_balloon_1 = talk_balloon;

        Start_Button_scripts start_Button = new GameObject("start_button").AddComponent<Start_Button_scripts>();
        start_Button.text = start_label = Label("start_text", "II");

        Ctrl_Piano ctrl_Piano = new GameObject("Work_Panel").AddComponent<Ctrl_Piano>();
        ctrl_Piano.p_prefab = Prefab("note");
        ctrl_Piano.p_prefab.AddComponent<SpriteRenderer>();
        ctrl_Piano.spot_light = Prefab("light");
        ctrl_Piano.spot_light.AddComponent<SpriteRenderer>();
        ctrl_Piano.Chord = chord = Label("Chord", " ");
        ctrl_Piano.Time_interval = time_interval = Label("Time_interval", " ");

        string[] notes = { "C", "C#", "D", "D#", "E", "F", "F#", "G", "G#", "A", "A#", "B" };
        for (int i = 0; i < 24; i++)
        {
            string name = notes[i % 12] + (i < 12 ? "" : "↑") + "_button";
            // For example, i = 13 gives "C#↑_button": note 13 % 12 = 1, with the arrow because i ≥
            // 12. It is tuned below to 130.81 × 2^(13/12) ≈ 277.18 Hz.
            keys[name] = new GameObject(name);
            // C3 is 130.81 Hz; each semitone up multiplies it by the twelfth root of 2.
            keys[name].AddComponent<Piano_Touch_Events>().play_source = Tone(name, 130.81 * Math.Pow(2, i / 12.0));
        }

        Program_Management program_Management = new GameObject("Program_Manager").AddComponent<Program_Management>();
        program_Management.record_button = record_label = Label("record_text", "◎");
        program_Management.vibe_button = vibe_label = Label("vibe_text", "X");

        GameObject back_ground = new GameObject("back_ground");
        back_ground.AddComponent<ani_script>();
        // Show reports which of the four go_ flags this animator holds as true.
        animator = back_ground.AddComponent<Animator>();

        new GameObject("bars_2");
        Visualizer_two visualizer = new GameObject("Visualizer").AddComponent<Visualizer_two>();
        visualizer.bar = Prefab("bar");
        visualizer.bar.AddComponent<Image>();
        // Visualizer and Scene share this one list, so any bar the visualizer adds to Sticks shows
        // up in bars without a copy.
        visualizer.Sticks = bars = new List<GameObject>();

        // Maps the word after "tap" to the button's method, called directly as a click would call
        // it.
        buttons = new Dictionary<string, Action>
        {
            ["start"] = start_Button.Send_Start,
            ["bpm+"] = beat_Move.SettingIncrease,
            ["bpm-"] = beat_Move.SettingDecrease,
            ["record"] = program_Management.Recording_note,
            ["vibe"] = program_Management.vibe_button_change,
            ["quit"] = program_Management.Quit,
        };
        // The objects are not awake until this point, so none of the AddComponent calls above woke
        // a script before its fields were set.
        PlayerLoop.Awaken();
        // The first frame starts the scripts before the player can touch anything.
        PlayerLoop.Frame();
    }

    static Text Label(string name, string text)
    {
        Text label = new GameObject(name).AddComponent<Text>();
        label.text = text;
        return label;
    }

    /// <summary>An object kept out of the scene, as a prefab asset is.</summary>
    static GameObject Prefab(string name)
    {
        GameObject prefab = new GameObject(name);
        // Taken out of the object list so that Find, Named and the spectrum never see the
        // template; Instantiate can still clone it.
        PlayerLoop.objects.Remove(prefab);
        return prefab;
    }

    static AudioClip Tone(string name, double frequency)
    {
        // The length and the sample rate are both the output rate, so each tone lasts exactly one
        // second.
        AudioClip clip = AudioClip.Create(name, AudioListener.outputSampleRate, 1, AudioListener.outputSampleRate, false);
        float[] data = new float[clip.samples];
        for (int i = 0; i < data.Length; i++)
        {
            // Sample i falls at i / 44100 s, so the sine has the key's frequency; 0.2 keeps the
            // amplitude well under 1.
            data[i] = (float)(0.2 * Math.Sin(2 * Math.PI * frequency * i / clip.frequency));
        }
        clip.SetData(data, 0);
        return clip;
    }

    /// <summary>
    /// Carries out one typed line, then runs a frame; "wait" runs the frames of its seconds. False
    /// when the line is not understood.
    /// </summary>
    public bool Do(string line)
    {
        // Empty entries are dropped, so "tap  start" with two spaces still splits into two words.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length != 2)
        {
            return false;
        }
        // The invariant culture reads "0.5" the same in every locale. A "wait" whose number does
        // not parse matches no later branch and returns false.
        if (words[0] == "wait" && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
        {
            PlayerLoop.Run(seconds);
            return true;
        }
        // Null when the second word is not a key, so "touch start" is rejected below.
        PointerEventData eventData = new PointerEventData { pointerEnter = keys.GetValueOrDefault(words[1]) };
        if (words[0] == "touch" && eventData.pointerEnter != null)
        {
            // Touching a key that is already held adds it a second time, so it then needs two
            // releases.
            held.Add(words[1]);
            // Set before the handler runs, so the handler counts this finger as down.
            Input.touchCount = held.Count;
            eventData.pointerEnter.GetComponent<IPointerDownHandler>().OnPointerDown(eventData);
        }
        else if (words[0] == "release" && held.Remove(words[1]))
        {
            Input.touchCount = held.Count;
            eventData.pointerEnter.GetComponent<IPointerUpHandler>().OnPointerUp(eventData);
        }
        else if (words[0] == "tap" && buttons.ContainsKey(words[1]))
        {
            buttons[words[1]]();
        }
        else
        {
            return false;
        }
        // Each accepted touch, release or tap is followed by exactly one frame; a wait has already
        // run its own frames and returned.
        PlayerLoop.Frame();
        return true;
    }

    public IEnumerable<GameObject> Named(string name)
    {
        // Matches whole names only, so clones have to be asked for as "note(Clone)".
        return PlayerLoop.objects.Where(gameObject => gameObject.name == name);
    }

    /// <summary>What the screen shows, and what sounds and what the phone was asked since last time.</summary>
    public string Show()
    {
        // Only the calls made since the last Show; the counter then moves past them.
        List<string> calls = AndroidJavaObject.calls.Skip(phone_calls_shown).ToList();
        phone_calls_shown += calls.Count;
        return string.Join("\n",
            $"Chord: {chord.text}   Time: {time_interval.text}",
            $"start: {start_label.text}   {bpm_label.text}   record: {record_label.text}   vibe: {vibe_label.text}",
            "notes: " + string.Join(", ", Named("note(Clone)").Select(note => note.GetComponent<SpriteRenderer>().sprite?.name + " at " + note.transform.position)),
            "lights: " + string.Join(", ", Named("light(Clone)").Select(light => light.GetComponent<SpriteRenderer>().color + " at x " + light.transform.position.x)),
            "markers: " + string.Join(", ", Named("beat(Clone)").Select(beat => $"{beat.transform.localScale.x}x{beat.transform.position.x:0.#}")),
            $"line: {line.GetComponent<Renderer>().material.color}   balloon: {talk_balloon.GetComponent<SpriteRenderer>().maskInteraction}",
            "animator: " + string.Join(" ", new[] { "go_s_note", "go_t_note", "go_3chord", "go_4chord" }.Where(animator.GetBool)),
            "bars: " + string.Join(" ", bars.Select(bar => bar.transform.localScale.y.ToString("0.##", CultureInfo.InvariantCulture))),
            "sounding: " + string.Join(" ", keys.Where(key => key.Value.GetComponent<AudioSource>() is AudioSource source && source.isPlaying && !source.mute).Select(key => key.Key)),
            "phone: " + string.Join(" ", calls));
    }
}
