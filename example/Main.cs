using System;
using System.IO;

internal static class ExampleMain
{
    private static int Main(string[] args)
    {
        if (args.Length != 1)
        {
            Console.Error.WriteLine("usage: dotnet run --project example -- SCENARIO_FILE");
            // Exit code 2 marks a usage error; a run that reaches the end returns 0.
            return 2;
        }

        Scenario.Run(File.ReadLines(args[0]), Console.Out);
        return 0;
    }
}
