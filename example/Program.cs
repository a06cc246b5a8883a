using System;

namespace Example
{
    /// <summary>The Unity player's part: starts at the start menu and plays typed commands, one a line.</summary>
    public static class Program
    {
        public static void Main()
        {
            Host.Boot();
            Console.Write(Host.Screen());
            string line;
            while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
            {
                if (line.Trim().Length == 0) continue;
                Console.WriteLine("> " + line.Trim());
                Console.Write(Host.Command(line) ?? Host.Screen());
            }
        }
    }
}
