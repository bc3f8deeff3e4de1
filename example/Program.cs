// The host program: builds the scene, then reads one word pair a line from standard input and
// prints what the screen shows after it, until the input ends or the quit button is tapped.
using System;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        Scene scene = new Scene();
        string line;
        while (!Application.quitRequested && (line = Console.ReadLine()) != null)
        {
            Console.WriteLine(scene.Do(line) ? scene.Show() : "words: touch <key>, release <key>, wait <seconds>, tap start|bpm+|bpm-|record|vibe|quit");
        }
    }
}
