using System;

// The start: typed commands, one a line, until quit or the end of input.
Game.Start();
string line;
while ((line = Console.ReadLine()) != null && Game.Run(line))
{
}
Game.Quit();
