// The start: the game in the stand-in player loop, from the main menu, one command a line on standard input.
UnityEngine.PlayerLoop.Run(System.Console.In);
