using System;
using System.Globalization;
using UnityEngine;

// The host's part: builds the scene (a camera and the GameManager object) and runs frames of the
// engine stand-in for the seconds given on the command line.
public static class Example
{
    public static void Main(string[] args)
    {
        float seconds = args.Length > 0 ? float.Parse(args[0], CultureInfo.InvariantCulture) : 3;
        const float frameTime = 1f / 30;
        new GameObject("Main Camera").AddComponent<Camera>();
        new GameObject("GameManager").AddComponent<GameManager>();
        for (float t = 0; t < seconds; t += frameTime)
        {
            Player.RunFrame(frameTime);
        }
        Console.WriteLine("Ran " + Time.frameCount + " frames, " + Time.time.ToString("0.0", CultureInfo.InvariantCulture) + " s of game time");
    }
}
