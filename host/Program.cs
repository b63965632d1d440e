using System;

// Plays the Unity player's part: builds the game scene, then hands each line typed on standard
// input to the debug console, stepping one frame after each; the end of input ends the program.
GameScene.Start();

string line;
while ((line = Console.ReadLine()) != null)
{
    if (!GameScene.Type(line))
    {
        Console.WriteLine("No debug console is left.");
        break;
    }
}
