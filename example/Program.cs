// Plays the game's scenes as Unity would: opens "intro", then runs one command a line from
// standard input until it ends (see README).
using System;
using UnityEngine;

Engine.SceneStarted = name => Console.WriteLine("scene " + name);
Scenes.Register();
Engine.Load("intro");

string line;
while ((line = Console.ReadLine()) != null)
{
    Host.Execute(line);
}
