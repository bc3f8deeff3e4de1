/*
 * Drives the example scene with the same typed words the host reads, one test per player action,
 * and checks what the scripts leave behind: labels, clones, the animator's flags, the phone's call
 * log and the spectrum bars. Play builds a fresh Scene and runs its lines, failing on any line
 * that Do rejects. Until steps single frames for things that have no fixed time. The tests share
 * static engine state such as PlayerLoop, Time, Application.quitRequested and
 * AndroidJavaObject.calls, so they must run one at a time.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>One test for each thing a player does, through the example's scene and its typed words.</summary>
public class PlayTests
{
    public static Scene Play(params string[] lines)
    {
        Scene scene = new Scene();
        Do(scene, lines);
        return scene;
    }

    public static void Do(Scene scene, params string[] lines)
    {
        foreach (string line in lines)
        {
            // The line is the failure message, so a rejected word names itself.
            Assert.True(scene.Do(line), line);
        }
    }

    /// <summary>Runs frames until the condition holds, for at most ten seconds of game time.</summary>
    public static void Until(Func<bool> condition)
    {
        // At 500 frames of 0.02 s each, the limit is the ten seconds of game time that the summary
        // names.
        for (int frame = 0; !condition(); frame++)
        {
            Assert.True(frame < 500, "timed out");
            PlayerLoop.Frame();
        }
    }

    [Fact]
    public void Key_sound_plays_on_touch_and_mutes_on_release()
    {
        Scene scene = Play("touch C_button");
        AudioSource source = scene.keys["C_button"].GetComponent<AudioSource>();
        Assert.True(source.isPlaying && !source.mute);
        Assert.Contains("sounding: C_button", scene.Show());
        Do(scene, "release C_button");
        Assert.True(source.mute);
        // The empty sounding list is followed directly by the newline before "phone:".
        Assert.Contains("sounding: \n", scene.Show());
    }

    [Fact]
    public void Chord_label_names_the_keys_held_and_clears_on_release()
    {
        Scene scene = Play("touch C_button", "touch E_button", "touch G_button", "wait 0.1");
        Assert.Equal("C", scene.chord.text);
        Do(scene, "touch B_button", "wait 0.1");
        Assert.Equal("Cmaj7", scene.chord.text);
        Do(scene, "release C_button", "release E_button", "release G_button", "release B_button", "wait 0.1");
        Assert.Equal(" ", scene.chord.text);
        Do(scene, "touch E_button", "touch G_button", "touch C_button");
        Assert.Equal("UnKnown", scene.chord.text);
    }

    [Fact]
    public void Note_image_lasts_three_seconds_and_lights_last_while_touched()
    {
        Scene scene = Play("touch C_button");
        GameObject note = Assert.Single(scene.Named("note(Clone)"));
        Assert.Equal("C", note.GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal("(0, -5, 0)", note.transform.position.ToString());
        GameObject light = Assert.Single(scene.Named("light(Clone)"));
        Assert.Equal("(1, 0.41, 0.41, 1)", light.GetComponent<SpriteRenderer>().color.ToString());
        Assert.Equal(0f, light.transform.position.x);
        Do(scene, "touch D_button");
        // D's light sits 10.4 to the left of C's, which is at x 0.
        Assert.Equal(-10.4f, scene.Named("light(Clone)").Last().transform.position.x);
        Do(scene, "wait 3");
        Assert.Empty(scene.Named("note(Clone)"));
        // The notes are gone after three seconds, but both lights remain because both keys are
        // still held.
        Assert.Equal(2, scene.Named("light(Clone)").Count());
        Do(scene, "release C_button", "release D_button", "wait 0.1");
        Assert.Empty(scene.Named("light(Clone)"));
    }

    [Fact]
    public void Hold_time_grows_while_held_and_clears_on_release()
    {
        Scene scene = Play("touch C_button", "wait 0.1");
        float first = float.Parse(scene.time_interval.text);
        Do(scene, "wait 0.1");
        Assert.True(float.Parse(scene.time_interval.text) > first);
        Do(scene, "release C_button", "wait 0.1");
        Assert.Equal(" ", scene.time_interval.text);
    }

    [Fact]
    public void Background_animation_follows_the_number_of_notes_held()
    {
        string[] flags = { "go_s_note", "go_t_note", "go_3chord", "go_4chord" };
        Scene scene = new Scene();
        string[] keys = { "C_button", "E_button", "G_button", "B_button" };
        for (int held = 1; held <= 4; held++)
        {
            Do(scene, "touch " + keys[held - 1], "wait 0.04");
            // Single with a predicate demands that exactly one flag is true; the Equal checks that
            // it is the flag for the number of keys held.
            Assert.Equal(flags[held - 1], Assert.Single(flags, scene.animator.GetBool));
        }
        Do(scene, keys.Select(key => "release " + key).Append("wait 0.04").ToArray());
        Assert.DoesNotContain(flags, scene.animator.GetBool);
    }

    [Fact]
    public void Metronome_spawns_one_wide_and_three_narrow_markers_a_cycle_while_started()
    {
        Scene scene = Play("tap start");
        Assert.Equal("▶", scene.start_label.text);
        Until(() => scene.Named("beat(Clone)").Any());
        GameObject[] markers = scene.Named("beat(Clone)").ToArray();
        // Markers spawn 30 apart, and the first of each cycle is twice as wide.
        Assert.Equal(new[] { 50f, 80f, 110f, 140f }, markers.Select(marker => marker.transform.position.x));
        Assert.Equal(new[] { 2f, 1f, 1f, 1f }, markers.Select(marker => marker.transform.localScale.x));
        Assert.All(markers, marker => Assert.Equal(7f, marker.transform.position.y));
        float spawned = Time.time;
        Do(scene, "wait 0.02");
        // At 120 bpm a marker moves 60 units a second, so one 0.02-s frame moves it 1.2.
        Assert.Equal(50f - 1.2f, markers[0].transform.position.x, 3);
        for (int i = 0; i < 4; i++)
        {
            // Runs to 0.04 s before marker i's expected end at spawn + 2 + i s. The marker must
            // still be there, and 0.08 s later it must be gone.
            PlayerLoop.Run(spawned + 2 + i - 0.04f - Time.time);
            Assert.Contains(markers[i], scene.Named("beat(Clone)"));
            PlayerLoop.Run(0.08f);
            Assert.DoesNotContain(markers[i], scene.Named("beat(Clone)"));
        }
        Do(scene, "tap start");
        Assert.Equal("II", scene.start_label.text);
        Do(scene, "wait 5");
        Assert.Empty(scene.Named("beat(Clone)"));
    }

    [Fact]
    public void Tempo_buttons_change_the_label_and_the_markers_spawned_after()
    {
        Scene scene = Play("tap bpm-", "tap bpm-");
        Assert.Equal("Bpm : 110", scene.bpm_label.text);
        // The tapped marker and the camera take the new tempo at once.
        Assert.Equal(2 * 120 / 110f, GameObject.Find("Main Camera").GetComponent<Load_Beat>().standard.s_Time, 4);
        float beat_x = GameObject.Find("beat").transform.position.x;
        Do(scene, "wait 0.02");
        // At 110 bpm a marker moves 55 units a second, or 1.1 per frame.
        Assert.Equal(beat_x - 1.1f, GameObject.Find("beat").transform.position.x, 3);
        Do(scene, "tap start");
        Until(() => scene.Named("beat(Clone)").Any());
        GameObject marker = scene.Named("beat(Clone)").First();
        Do(scene, "wait 0.02");
        float x = marker.transform.position.x;
        Do(scene, "wait 0.02");
        Assert.Equal(x - 1.1f, marker.transform.position.x, 3);
    }

    [Fact]
    public void Beat_line_lights_when_a_marker_passes_and_its_balloon_returns_half_a_second_later()
    {
        Scene scene = Play("tap start");
        Material material = scene.line.GetComponent<Renderer>().material;
        SpriteRenderer balloon = scene.talk_balloon.GetComponent<SpriteRenderer>();
        Until(() => material.color.a != 0);
        Assert.Equal("(1, 1, 0, 1)", material.color.ToString());
        Assert.Equal(SpriteMaskInteraction.VisibleOutsideMask, balloon.maskInteraction);
        // The line first lights yellow, then turns red; the balloon stays outside the mask through
        // both.
        Until(() => material.color.g != 1);
        Assert.Equal("(1, 0, 0, 1)", material.color.ToString());
        Assert.Equal(SpriteMaskInteraction.VisibleOutsideMask, balloon.maskInteraction);
        Do(scene, "wait 0.5");
        Assert.Equal(SpriteMaskInteraction.VisibleInsideMask, balloon.maskInteraction);
    }

    [Fact]
    public void Vibe_button_makes_key_touches_ask_the_phone_to_vibrate()
    {
        Scene scene = Play("tap vibe", "touch C_button");
        Assert.Equal("♬", scene.vibe_label.text);
        Assert.Equal(new[] { "vibe" }, AndroidJavaObject.calls);
        Do(scene, "tap vibe", "release C_button", "touch C_button");
        Assert.Equal("X", scene.vibe_label.text);
        // A touch with vibe off adds no call, so the single "vibe" call from before stays the only
        // one.
        Assert.Single(AndroidJavaObject.calls);
    }

    [Fact]
    public void Record_button_asks_the_phone_to_start_and_stop_recording()
    {
        Scene scene = Play("tap record");
        Assert.Equal("＠", scene.record_label.text);
        Do(scene, "tap record");
        Assert.Equal("◎", scene.record_label.text);
        Assert.Equal(new[] { "start_rcd", "stop_rcd" }, AndroidJavaObject.calls);
    }

    [Fact]
    public void Quit_button_ends_the_program()
    {
        TextReader input = Console.In;
        TextWriter output = Console.Out;
        StringWriter screen = new StringWriter();
        // Quit is the second of three lines, so the third is never read.
        Console.SetIn(new StringReader("tap vibe\ntap quit\ntap vibe\n"));
        Console.SetOut(screen);
        try
        {
            Program.Main();
        }
        finally
        {
            Console.SetIn(input);
            Console.SetOut(output);
        }
        Assert.True(Application.quitRequested);
        // One screen is printed for each of the two lines before the loop ends, and each screen
        // begins with "Chord: ".
        Assert.Equal(2, screen.ToString().Split("Chord: ").Length - 1);
    }

    [Fact]
    public void Spectrum_bars_follow_what_sounds()
    {
        Scene scene = new Scene();
        // The visualizer lays out its 20 bars 15 apart, from x 0 to 285.
        Assert.Equal(Enumerable.Range(0, 20).Select(i => 15f * i), scene.bars.Select(bar => bar.transform.localPosition.x));
        Assert.All(scene.bars, bar => Assert.Equal("(1, 1, 1, 0.3)", bar.GetComponent<UnityEngine.UI.Image>().color.ToString()));
        Do(scene, "touch C_button", "wait 0.5");
        float[] heights = scene.bars.Select(bar => bar.transform.localScale.y).ToArray();
        Assert.Equal(0f, heights[0]);
        Assert.True(heights[12] > 3, heights[12].ToString());
        Assert.All(heights.Skip(1).Take(8).Concat(heights.Skip(16)), height => Assert.True(height < 1));
        Do(scene, "release C_button", "wait 2");
        // Two seconds after the release, every bar except the first settles at its resting height
        // of 0.02.
        Assert.All(scene.bars.Skip(1), bar => Assert.Equal(0.02f, bar.transform.localScale.y, 4));
    }
}
