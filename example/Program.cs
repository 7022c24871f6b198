/*
 * Starts the program named by the first argument, with optional parameters from the second, and
 * prints whether it started and when it ended.
 */
using System;
using NorlaZo;

class Program
{
    static void Main(string[] args)
    {
        ProcessorCallApplicationHelper helper = new ProcessorCallApplicationHelper();
        helper.EventProcessorEnded += (sender, e) => Console.WriteLine("ended: " + args[0]);
        // args[0] is required; with no arguments it throws.
        bool bStarted = helper.ProcessorCallApplication(args[0], args.Length > 1 ? args[1] : "", true);
        Console.WriteLine(bStarted ? "started: " + args[0] : "not started: " + args[0] + " could not start, or a process named like it runs");
    }
}
