/*
 * Picks an operation by the first command-line argument, runs it to completion on one
 * QuantumSimulator, and turns the outcome into an exit code. A known name returns 0 once the run
 * has finished. Any other input prints the usage line to standard error and returns 1. Operations
 * whose value is printed block on Result, and the others block on Wait.
 */
namespace qsharp
{
    using System;
    using Microsoft.Quantum.Simulation.Simulators;

    /// <summary>
    /// The program's entry point: runs the operation named by args[0] (Main when none is given) on a new
    /// QuantumSimulator, and prints the value of those that return one.
    /// </summary>
    public static class Driver
    {
        private const string Usage = "usage: qsharp [Main | MeasurementDemo | RandomBitDemo | RandomBit | RandomTwoBits"
            + " | DeutschAlgorithm | TeleportClassicalMessage true|false]";

        public static int Main(string[] args)
        {
            using var simulator = new QuantumSimulator();
            // With no arguments the name is Main, and any extra arguments after a name are
            // ignored.
            switch (args.Length > 0 ? args[0] : "Main")
            {
                case "Main":
                    // The global:: qualifier is needed here because the bare Main inside Driver
                    // would bind to the Main method, not to the operation class.
                    global::qsharp.Main.Run(simulator).Wait();
                    break;
                case "MeasurementDemo":
                    MeasurementDemo.Run(simulator).Wait();
                    break;
                case "RandomBitDemo":
                    RandomBitDemo.Run(simulator).Wait();
                    break;
                case "RandomBit":
                    Console.WriteLine(RandomBit.Run(simulator).Result);
                    break;
                case "RandomTwoBits":
                    Console.WriteLine(RandomTwoBits.Run(simulator).Result);
                    break;
                case "DeutschAlgorithm":
                    DeutschAlgorithm.Run(simulator).Wait();
                    break;
                // A missing flag, or one bool.TryParse rejects such as "yes" or "1", falls through
                // to the usage message and exit code 1.
                case "TeleportClassicalMessage" when args.Length > 1 && bool.TryParse(args[1], out bool message):
                    Console.WriteLine(TeleportClassicalMessage.Run(simulator, message).Result);
                    break;
                default:
                    Console.Error.WriteLine(Usage);
                    return 1;
            }
            return 0;
        }
    }
}
