using System.IO;
using Xunit;

// The scenarios share the host's static world: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

internal static class Run
{
    /// <summary>Runs the scenario lines through the example and gives back what the host printed.</summary>
    public static string Scenario(params string[] lines)
    {
        var output = new StringWriter();
        global::Scenario.Run(lines, output);
        return output.ToString();
    }
}
