/*
 * Unit tests for the play rules: chord names from pressed buttons, spotlight places, clearing on a
 * touch-free frame, beat cycle and marker places from the bpm, tempo bounds, start and stop words,
 * and vibration requests. Chord feeds note names to a fresh Chord_Check and reads the name back.
 * The scene tests start with PlayTests.Play and then pass further touch, release, tap and wait
 * steps to PlayTests.Do on the same scene. Other tests reach the camera's Load_Beat and the
 * Program_Manager with SendMessage, so they depend on those object names.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The rules that play rests on.</summary>
public class RuleTests
{
    /// <summary>
    /// Turns each note into the button name that Set_Chord receives by appending "_button", and
    /// presses them in the given order on a new Chord_Check, so no earlier presses carry over.
    /// </summary>
    static string Chord(params string[] notes)
    {
        Chord_Check chord_Check = new Chord_Check();
        foreach (string note in notes)
        {
            chord_Check.Set_Chord(note + "_button");
        }
        return chord_Check.Show_Chord();
    }

    [Fact]
    public void Chord_check_names_roots_triads_and_sevenths_in_press_order()
    {
        Assert.Equal("C#", Chord("C#"));
        Assert.Equal("UnKnown", Chord("C", "E"));
        Assert.Equal(new[] { "C", "Cm", "Cdim", "Caug" }, new[] { Chord("C", "E", "G"), Chord("C", "D#", "G"), Chord("C", "D#", "F#"), Chord("C", "E", "G#") });
        // Both spellings appear: C#, F, G# is named Db, while C#, E, G# is named C#m.
        Assert.Equal(new[] { "Db", "C#m", "Dbdim", "Ebaug", "Gbdim" }, new[] { Chord("C#", "F", "G#"), Chord("C#", "E", "G#"), Chord("C#", "E", "G"), Chord("D#", "G", "B"), Chord("F#", "A", "C") });
        Assert.Equal(new[] { "Cmaj7", "Dm7", "Em7", "Fmaj7", "Am7", "Ammaj7" },
            new[] { Chord("C", "E", "G", "B"), Chord("D", "F", "A", "C"), Chord("E", "G", "B", "D"), Chord("F", "A", "C", "E"), Chord("A", "C", "E", "G"), Chord("A", "C", "E", "G#") });
        Assert.Equal("UnKnown", Chord("C", "E", "G", "A"));
        // The C triad pressed starting from G is not named, so naming follows press order.
        Assert.Equal("UnKnown", Chord("G", "C", "E"));
        // Notes marked ↑ give no chord name.
        Assert.Equal("UnKnown", Chord("C↑", "E↑", "G↑"));
        // A fifth note is dropped.
        Assert.Equal("Cmaj7", Chord("C", "E", "G", "B", "D"));
    }

    [Fact]
    public void Chord_check_starts_over_after_delete_all()
    {
        Chord_Check chord_Check = new Chord_Check();
        chord_Check.Set_Chord("C_button");
        chord_Check.Set_Chord("E_button");
        // Delete_All has to drop the earlier C and E, or the A pressed next would not be named
        // alone.
        chord_Check.Delete_All();
        chord_Check.Set_Chord("A_button");
        Assert.Equal("A", chord_Check.Show_Chord());
    }

    [Fact]
    public void Spotlights_cycle_through_four_places_that_go_on_after_release()
    {
        Scene scene = PlayTests.Play("touch C_button", "touch D_button", "touch E_button", "touch F_button", "touch G_button");
        GameObject[] lights = scene.Named("light(Clone)").ToArray();
        // The fifth light goes back to x 0 with no rotation, so the places repeat every four
        // touches.
        Assert.Equal(new[] { 0f, -10.4f, 10.4f, -10.4f, 0f }, lights.Select(light => light.transform.position.x));
        Assert.Equal(new[] { "(0, 0, 0)", "(0, 180, 0)", "(180, 0, 0)", "(180, 180, 0)", "(0, 0, 0)" }, lights.Select(light => light.transform.rotation.eulerAngles.ToString()));
        Assert.Equal("(0.41, 1, 1, 1)", lights[4].GetComponent<SpriteRenderer>().color.ToString());
        // The touch after the release and wait makes a single light at -10.4, the second place,
        // because it is the sixth light: index 5 wraps to place 1. The cycle is not reset.
        PlayTests.Do(scene, "release C_button", "release D_button", "release E_button", "release F_button", "release G_button", "wait 0.1", "touch A_button");
        Assert.Equal(-10.4f, Assert.Single(scene.Named("light(Clone)")).transform.position.x);
    }

    [Fact]
    public void A_touch_free_frame_clears_the_chord_the_time_and_the_lights()
    {
        Scene scene = PlayTests.Play("touch C_button", "touch E_button", "wait 0.1", "release C_button", "release E_button");
        // The cleared labels show a single space.
        Assert.Equal(" ", scene.chord.text);
        Assert.Equal(" ", scene.time_interval.text);
        Assert.Empty(scene.Named("light(Clone)"));
        // The chord starts over, and the time from 0.
        PlayTests.Do(scene, "touch G_button");
        Assert.Equal("G", scene.chord.text);
        // The time reads 0.02 after the new touch and does not carry over the earlier 0.1 wait.
        Assert.Equal("0.02", scene.time_interval.text);
    }

    [Fact]
    public void Setting_bpm_sets_the_cycle_and_the_marker_places()
    {
        Scene scene = PlayTests.Play();
        GameObject camera = GameObject.Find("Main Camera");
        Standards_bpm standard = camera.GetComponent<Load_Beat>().standard;
        Assert.Equal(new[] { 1f, 2f, 4f }, new[] { standard.s_Bpm, standard.s_Time, standard.s_Location });
        camera.SendMessage("Setting_BPM", 60f);
        // At 60 bpm, s_Bpm goes from 1 to 2 and s_Time from 2 to 4, while s_Location halves from 4
        // to 2.
        Assert.Equal(new[] { 2f, 4f, 2f }, new[] { standard.s_Bpm, standard.s_Time, standard.s_Location });
        // With time set equal to s_Time, one Beat_LifeCycle call places four markers 30 apart,
        // starting at x 50.
        standard.time = standard.s_Time;
        camera.GetComponent<Load_Beat>().Beat_LifeCycle(standard);
        Assert.Equal(new[] { 50f, 80f, 110f, 140f }, scene.Named("beat(Clone)").Select(marker => marker.transform.position.x));
    }

    [Fact]
    public void Tempo_stays_between_30_and_120()
    {
        Scene scene = PlayTests.Play("tap bpm+");
        // A single tap of bpm+ already shows the ceiling of 120.
        Assert.Equal("Bpm : 120", scene.bpm_label.text);
        // Nineteen taps of bpm- stop at the floor of 30.
        PlayTests.Do(scene, Enumerable.Repeat("tap bpm-", 19).ToArray());
        Assert.Equal("Bpm : 30", scene.bpm_label.text);
    }

    [Fact]
    public void Get_is_start_starts_on_start_stops_on_stop_and_ignores_other_words()
    {
        Scene scene = PlayTests.Play();
        GameObject camera = GameObject.Find("Main Camera");
        // "go" is ignored, so after 2.1 seconds there are no markers.
        camera.SendMessage("Get_Is_Start", "go");
        PlayTests.Do(scene, "wait 2.1");
        Assert.Empty(scene.Named("beat(Clone)"));
        camera.SendMessage("Get_Is_Start", "start");
        // "pause" does not stop the beat, and four markers appear after "start".
        camera.SendMessage("Get_Is_Start", "pause");
        PlayTests.Do(scene, "wait 2.1");
        Assert.Equal(4, scene.Named("beat(Clone)").Count());
        camera.SendMessage("Get_Is_Start", "stop");
        PlayTests.Do(scene, "wait 2.1");
        // After "stop", one marker fewer remains, not none.
        Assert.Equal(3, scene.Named("beat(Clone)").Count());
    }

    [Fact]
    public void Only_the_word_true_asks_the_phone_to_vibrate()
    {
        PlayTests.Play("tap vibe");
        // Sending "false" after the vibe tap leaves no recorded Android calls.
        GameObject.Find("Program_Manager").SendMessage("Get_Presse", "false");
        Assert.Empty(AndroidJavaObject.calls);
    }
}
