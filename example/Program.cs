/*
 * Runs the level from standard input: each line's first two numbers are sent to the ball as a
 * move, the third is seconds to simulate, and the state is printed after each line.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.InputSystem;

Level.Load();
Engine.Step();
Print();
for (string line; (line = Console.ReadLine()) != null;)
{
    var input = line.Split(' ').Select(float.Parse).ToArray();
    Level.Ball.SendMessage("OnMove", new InputValue(new Vector2(input[0], input[1])));
    // Durations round to whole frames, to even on a tie: 0.05 s at 0.02 gives 2.5 frames, which
    // rounds to 2.
    for (var step = 0; step < MathF.Round(input[2] / Time.deltaTime); step++)
        Engine.Step();
    Print();
}

static void Print() => Console.WriteLine($"""
    ball {Level.Ball.transform.position} camera {Level.Camera.transform.position} {Level.Ball.GetComponent<PlayerScript>().countText.text}
    pickups {string.Join(" ", GameObject.FindGameObjectsWithTag("Pickup").Select(p => p.transform.position))}
    bombs {GameObject.FindGameObjectsWithTag("Bomb").Length}
    """);
