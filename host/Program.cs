// The start: builds the scenes, loads the menu, runs the player's commands from standard input.
using System;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        Scenes.Register();
        Engine.LoadSceneNow(0);
        Engine.Frames(2);   // the menu is shown before the player acts: MenuYonet.Start builds it, its buttons start next frame
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            var output = Player.Do(line);
            if (output.Length > 0) Console.WriteLine(output);
        }
        PlayerPrefs.Save();
    }
}
