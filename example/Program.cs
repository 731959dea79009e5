using System;

// The start: reads one command a line from standard input until the game quits or the input ends.
public static class Program
{
    public static void Main()
    {
        Game.Start();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            if (!Game.Do(line))
            {
                Console.WriteLine("quit");
                return;
            }
        }
    }
}
