/*
 * Picks the example class from the first argument, for example "009" gives Examples.Part009, and
 * calls its static Run with the remaining arguments.
 */
using System;
using System.Linq;

namespace Examples
{
    // Runs the example of the part named by the first argument: class Examples.PartNNN, method Run.
    internal static class Program
    {
        private static int Main(string[] args)
        {
            // The type name has no assembly part, so only this assembly and the core library are
            // searched.
            var type = args.Length == 0 ? null : Type.GetType("Examples.Part" + args[0]);
            if (type == null)
            {
                Console.WriteLine("usage: Examples.exe PART [arguments…]  (PART: " +
                    string.Join(", ", typeof(Program).Assembly.GetTypes()
                        .Where(t => t.Name.StartsWith("Part")).Select(t => t.Name.Substring(4)).OrderBy(n => n)) + ")");
                return 1;
            }
            // Skip(1) drops the part name, so Run gets only the arguments after it.
            type.GetMethod("Run").Invoke(null, new object[] { args.Skip(1).ToArray() });
            return 0;
        }
    }
}
