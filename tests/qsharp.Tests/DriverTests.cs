/*
 * Checks that Driver.Main writes to the right streams and returns the right exit codes. A valid
 * call prints only its result to standard output. An unknown name sends the usage text to standard
 * error and returns 1.
 */
using System;
using System.IO;
using Xunit;

namespace qsharp.Tests
{
    public class DriverTests
    {
        [Fact]
        public void TeleportClassicalMessagePrintsTheMessageItGetsBack()
        {
            // This is set inside the lambda because Lines takes an Action, so -1 shows that Main
            // never returned.
            int exitCode = -1;

            string[] lines = OperationTests.Lines(() => exitCode = Driver.Main(new[] { "TeleportClassicalMessage", "true" }));

            Assert.Equal(0, exitCode);
            Assert.Equal(new[] { "True" }, lines);
        }

        [Fact]
        public void UnknownOperationPrintsTheUsageAndExitsOne()
        {
            var error = new StringWriter();
            TextWriter original = Console.Error;
            Console.SetError(error);
            try
            {
                Assert.Equal(1, Driver.Main(new[] { "NoSuchOperation" }));
            }
            finally
            {
                Console.SetError(original);
            }
            Assert.StartsWith("usage:", error.ToString());
            Assert.Contains("TeleportClassicalMessage", error.ToString());
        }
    }
}
