/*
 * Runs the built console program as a child process, feeds it keystrokes on standard input, and
 * checks its combined output and exit code. Run redirects all three streams and starts reading
 * both outputs before writing any input, then waits up to a minute for the program to end. One
 * test drives a whole interactive session; the other passes an argument and expects no output at
 * all.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

namespace ConsoleApp1.Tests
{
    public class ProgramTests
    {
        private static readonly string App = Path.Combine(AppContext.BaseDirectory, "ConsoleApp1.dll");

        private static (string Output, int ExitCode) Run(ProcessStartInfo start, string keys)
        {
            start.RedirectStandardInput = true;
            start.RedirectStandardOutput = true;
            start.RedirectStandardError = true;
            using (var process = Process.Start(start))
            {
                // Reading starts before input is written and before the wait, so a full output
                // pipe cannot stall the child while the test waits for it to exit.
                var output = process.StandardOutput.ReadToEndAsync();
                var errors = process.StandardError.ReadToEndAsync();
                process.StandardInput.Write(keys);
                process.StandardInput.Flush();
                Assert.True(process.WaitForExit(60000), "the program did not end");
                // Standard error is appended to standard output, so an empty result means neither
                // stream printed anything.
                return (output.Result + errors.Result, process.ExitCode);
            }
        }

        [Fact]
        public void EncryptsRedrawsDecryptsTakesNewTextAndEnds()
        {
            // The program reads keys, so it runs in a pseudo-terminal; keys typed ahead wait there.
            var start = new ProcessStartInfo("script", new[] { "-qec", $"dotnet \"{App}\"", "/dev/null" });
            // Each \r is the Enter key as a terminal sends it.
            var (output, exitCode) = Run(start, "first line\rqddsecond line\rdx");

            // Ciphertext is taken as one unbroken token, while decrypted text may hold spaces and
            // so runs to the end of its line.
            var encrypted = Regex.Matches(output, @"TEXT has been encrypted\.\s*» (\S+)");
            var decrypted = Regex.Matches(output, @"TEXT has been decrypted\.\s*» ([^\r\n]*)");
            Assert.Equal(3, encrypted.Count);
            // The first two encryption results are equal, so the redraw shows the same ciphertext
            // again.
            Assert.Equal(encrypted[0].Groups[1].Value, encrypted[1].Groups[1].Value);
            Assert.Equal(2, decrypted.Count);
            Assert.Equal("first line", decrypted[0].Groups[1].Value);
            Assert.Equal("second line", decrypted[1].Groups[1].Value);
            Assert.Equal(0, exitCode);
        }

        [Fact]
        public void AnyArgumentEndsAtOnceWithoutOutput()
        {
            var (output, exitCode) = Run(new ProcessStartInfo("dotnet", new[] { App, "arg" }), "");

            Assert.Equal("", output);
            Assert.Equal(0, exitCode);
        }
    }
}
