using System;
using UnityEngine;

/// <summary>
/// Starts the GamePlay scene, then plays each command-line word as one action of the player and
/// prints what the screen shows after each.
/// </summary>
public class Program
{
    public static void Main(string[] args)
    {
        GamePlayScene scene = new GamePlayScene();
        Console.WriteLine("start: " + scene.Describe());
        foreach (string word in args)
        {
            scene.Act(word);
            Console.WriteLine(word + ": " + scene.Describe());
            if (Application.levelAsked != null)
            {
                Console.WriteLine(Application.levelAsked + " is not part of this project; the run ends.");
                return;
            }
        }
    }
}
