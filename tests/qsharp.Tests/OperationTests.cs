/*
 * Runs each operation on a QuantumSimulator and checks either what it prints or what it returns,
 * using Lines to capture standard output. For random operations, the test collects the set of
 * distinct results over many runs and requires every possible value to appear. The last test
 * passes in a C# oracle whose body throws, and checks that the same exception reaches the awaiting
 * caller.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Microsoft.Quantum.Simulation.Core;
using Microsoft.Quantum.Simulation.Simulators;
using Xunit;

// The tests swap Console.Out, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace qsharp.Tests
{
    public class OperationTests
    {
        /// <summary>
        /// Console.Out is restored in finally even when run throws. The split then drops empty
        /// entries and trims each line, which removes trailing \r characters. For example,
        /// "Zero\r\n|0&gt;\t1 + 0i\r\n" becomes ["Zero", "|0&gt;\t1 + 0i"].
        /// </summary>
        internal static string[] Lines(Action run)
        {
            var output = new StringWriter();
            TextWriter original = Console.Out;
            Console.SetOut(output);
            try
            {
                run();
            }
            finally
            {
                Console.SetOut(original);
            }
            return output.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
        }

        [Fact]
        public void MainSaysHello()
        {
            Assert.Equal(new[] { "Hello quantum world!" }, Lines(() => Main.Run(new QuantumSimulator()).Wait()));
        }

        [Fact]
        public void MeasurementDemoPrintsTheResultThenTheCollapsedState()
        {
            string[] lines = Lines(() => MeasurementDemo.Run(new QuantumSimulator()).Wait());

            Assert.Contains(lines[0], new[] { "Zero", "One" });
            // After measuring Zero, all amplitude must sit on |0>, and after One, on |1>, in the
            // format Dump prints.
            string[] collapsed = lines[0] == "Zero"
                ? new[] { "|0>\t1 + 0i", "|1>\t0 + 0i" }
                : new[] { "|0>\t0 + 0i", "|1>\t1 + 0i" };
            Assert.Equal(collapsed, lines.Skip(1));
        }

        [Fact]
        public void RandomBitDemoCountsOnesOutOfAHundred()
        {
            string line = Assert.Single(Lines(() => RandomBitDemo.Run(new QuantumSimulator()).Wait()));

            Match match = Regex.Match(line, @"^(\d+) 1s out of 100 bits$");
            Assert.True(match.Success, line);
            // Requiring 1 to 99 rather than 0 to 100 rules out a stuck bit. A fair bit misses this
            // range with probability 2^-99.
            Assert.InRange(int.Parse(match.Groups[1].Value), 1, 99);
        }

        [Fact]
        public void RandomBitGivesZeroAndOne()
        {
            var simulator = new QuantumSimulator();

            // Reusing one simulator across the runs exercises Get's cached operation instances.
            var bits = Enumerable.Range(0, 50).Select(_ => RandomBit.Run(simulator).Result).ToHashSet();

            Assert.Equal(new long[] { 0, 1 }, bits.Order());
        }

        [Fact]
        public void RandomTwoBitsGivesZeroToThree()
        {
            var simulator = new QuantumSimulator();

            var values = Enumerable.Range(0, 100).Select(_ => RandomTwoBits.Run(simulator).Result).ToHashSet();

            Assert.Equal(new long[] { 0, 1, 2, 3 }, values.Order());
        }

        [Fact]
        public void DeutschAlgorithmTellsConstantFromBalanced()
        {
            Assert.Equal(new[] { "False", "True" }, Lines(() => DeutschAlgorithm.Run(new QuantumSimulator()).Wait()));
        }

        [Fact]
        public async Task TeleportClassicalMessageGivesTheMessageBack()
        {
            var simulator = new QuantumSimulator();

            // The corrections after Teleport's two measurements differ from run to run; each must give the message back.
            for (int i = 0; i < 20; i++)
            {
                // Each run goes through Task.Run, and awaiting it before starting the next keeps
                // the shared simulator to one task at a time.
                Assert.True(await TeleportClassicalMessage.Run(simulator, true));
                Assert.False(await TeleportClassicalMessage.Run(simulator, false));
            }
        }

        [Fact]
        public void HostPythonRandomBitGivesZeroAndOne()
        {
            var simulator = new QuantumSimulator();

            var bits = Enumerable.Range(0, 50).Select(_ => HostPython.RandomBit.Run(simulator).Result).ToHashSet();

            Assert.Equal(new long[] { 0, 1 }, bits.Order());
        }

        [Fact]
        public async Task IsFunctionBalancedLetsTheOraclesExceptionOut()
        {
            var simulator = new QuantumSimulator();

            // ThrowsAsync awaits the task, so the original exception surfaces rather than a
            // wrapper, and Assert.Same can compare it by identity.
            var thrown = await Assert.ThrowsAsync<InvalidOperationException>(
                () => IsFunctionBalanced.Run(simulator, new FailingOracle(simulator)));

            Assert.Same(FailingOracle.Error, thrown);
        }

        private class FailingOracle : Operation<Qubit, QVoid>
        {
            /// <summary>
            /// A single static instance lets the test check identity, not just the exception's type
            /// and message.
            /// </summary>
            public static readonly InvalidOperationException Error = new InvalidOperationException("oracle failed");

            public FailingOracle(IOperationFactory m) : base(m)
            {
            }

            public override Func<Qubit, QVoid> __Body__ => (qubit) => throw Error;
        }
    }
}
