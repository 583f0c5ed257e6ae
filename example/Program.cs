// Does the Unity player's part: loads the scene, runs frames, and hands on taps, button presses and
// the Android side's messages typed one a line, then prints the screen.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

Scene.Load();
Player.Run(1f / 30);
PrintScreen();
string line;
while ((line = Console.ReadLine()) != null)
{
    // "wait N" or "Object.Method [argument]"
    string[] words = line.Trim().Split(' ', 2);
    string[] target = words[0].Split('.', 2);
    GameObject receiver = GameObject.Find(target[0]);
    if (words[0] == "wait")
    {
        Player.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
    }
    else if (receiver == null)
    {
        Console.WriteLine(target[0] + " is not on the screen");
    }
    else
    {
        receiver.SendMessage(target[1], words.Length > 1 ? words[1] : null, SendMessageOptions.RequireReceiver);
    }
    PrintScreen();
}

static void PrintScreen()
{
    Console.WriteLine("== screen ==");
    foreach ((GameObject shown, GameObject with) in Scene.objects)
    {
        if (shown.activeSelf && with.activeSelf)
        {
            Text text = shown.GetComponent<Text>();
            Console.WriteLine(text == null ? shown.name : shown.name + ": " + text.text);
        }
    }
}
