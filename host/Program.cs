// The host: Unity's part. It builds the start scene, starts the game server stand-in, then runs
// frames and reads typed commands from standard input, one a line (see README.md).
using System;
using UnityEngine;

static class Program
{
    static void Main(string[] args)
    {
        Debug.Verbose = Array.IndexOf(args, "-v") >= 0;
        Console.WriteLine("type help for the commands");
        using (Host host = Host.Start(Host.FindRoot(AppContext.BaseDirectory), Console.WriteLine))
        {
            string line;
            while ((line = Console.ReadLine()) != null && host.Run(line))
            {
            }
            // The end of the input quits the app as the quit command does.
            if (line == null)
            {
                host.Run("quit");
            }
        }
    }
}
