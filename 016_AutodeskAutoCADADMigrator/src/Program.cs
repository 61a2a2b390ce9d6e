/*
 * Compares two inputs named by the first two arguments and writes the result as an XML document,
 * to standard output with two arguments or to the file path given as a third. Returns 0 on success
 * and 1 on a wrong argument count, invalid arguments or any exception.
 */
using Autodesk.AutoCAD.ADMigrator;
using System;

namespace Autodesk.AutoCAD.ADMigrator
{
    // first arg old, second new, third output

    internal class Program
    {
        public static int Main(string[] args)
        {
            try
            {
                // check for valid num args and return error code if not
                if (args.Length != 2 && args.Length != 3)
                {
                    printErrorMessage();
                    return 1;
                }

                // Arguments are validated by CPCompare itself before Compare runs.
                CPCompare compare = new CPCompare(args[0], args[1]);
                if (compare.IsCompareArgValid() == false)
                {
                    printErrorMessage();
                    return 1;
                }
                // A non-CPCompareResult result makes this null, so the next call throws and exits
                // with 1.
                CPCompareResult cpCompareResult = compare.Compare() as CPCompareResult;
                var xmlDoc = cpCompareResult.DumpDocument();
                if (args.Length == 2)
                {
                    xmlDoc.Save(Console.Out);
                }
                else
                {
                    xmlDoc.Save(args[2]);
                }
                return 0;
            }
            catch (Exception ex )
            {
                // The message goes to standard output, not standard error.
                System.Console.WriteLine(ex.Message);
            }
            return 1;
        }

        private static void printErrorMessage()
        {
            foreach (var message in CPCompare.PrintCompareErrorMessage())
            {
                System.Console.WriteLine(message);
            }
        }
    }
}
