/*
 * Starts the built program through dotnet with all three streams redirected and reads its first
 * output line. A process still running two seconds later counts as waiting, and closing standard
 * input then lets it finish. The tests check the shown topic, the exit code against the window
 * handle, error reports, and test mode.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace Console.HtmlHelpWrapper.Tests
{
    // Runs the built program as a user does; once its help window has shown a line, a short while
    // tells whether the program waits for it, and closing standard input closes the window.
    public class ProgramTests
    {
        private static (int ExitCode, string Output, string Error, bool Waited) RunProgram(params string[] args)
        {
            ProcessStartInfo start = new ProcessStartInfo("dotnet") { RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true };
            start.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "Console.HtmlHelpWrapper.dll"));
            foreach (string arg in args)
            {
                start.ArgumentList.Add(arg);
            }

            using (Process process = Process.Start(start))
            {
                // Blocks until the first line is written or output closes; in error runs it
                // returns null.
                string window = process.StandardOutput.ReadLine();
                // False from WaitForExit(2000) means the process is still running, so Waited is
                // true.
                bool waited = !process.WaitForExit(2000);
                process.StandardInput.Close();
                // Restores the newline that ReadLine stripped from the first line.
                string output = (window == null ? "" : window + "\n") + process.StandardOutput.ReadToEnd();
                string error = process.StandardError.ReadToEnd();
                process.WaitForExit();
                return (process.ExitCode, output, error, waited);
            }
        }

        // The handle that the help window writes.
        private static int WindowHandle(string output)
        {
            // "Help window " is 12 characters, so in "Help window 1234: x" the colon is at index
            // 16 and the substring is "1234".
            return int.Parse(output.Substring("Help window ".Length, output.IndexOf(':') - "Help window ".Length));
        }

        [Theory]
        [InlineData("-id 7 -window main", "topic 7 window main\n")]
        [InlineData("", "topic 4294967295 window \n")]
        public void ShowsTheTopicAndEndsWithTheWindowHandle(string arguments, string shown)
        {
            // A unique empty file passes the existence check without other runs colliding.
            string chm = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".chm");
            File.WriteAllText(chm, "");
            // Trim drops the trailing space when arguments is empty, so Split yields no empty
            // token.
            var run = RunProgram(("-chm " + chm + " " + arguments).Trim().Split(' '));

            // Comparing from the first ':' skips the varying handle, e.g. ": /tmp/x.chm topic 7
            // window main\n".
            Assert.Equal(": " + chm + " " + shown, run.Output.Substring(run.Output.IndexOf(':')));
            Assert.True(run.Waited);
            // The platform keeps the low 8 bits of an exit code.
            Assert.Equal(WindowHandle(run.Output) & 0xFF, run.ExitCode & 0xFF);
        }

        [Theory]
        [InlineData("The argument -chm is missing", "-id", "3")]
        [InlineData("The chm {0} does not exist", "-chm", "nothere.chm", "-id", "3")]
        public void ReportsAnErrorWithoutAskingForHelp(string message, params string[] args)
        {
            var run = RunProgram(args);

            // Only the second message has a placeholder, filled with the full path that
            // "nothere.chm" resolves to from the test's current directory.
            Assert.Equal(string.Format(message, Path.GetFullPath("nothere.chm")), run.Error.Trim());
            Assert.Equal("", run.Output);
            Assert.NotEqual(0, run.ExitCode);
        }

        [Fact]
        public void TestModeShowsTopicTwoOfTheSampleManualVerbosely()
        {
            // If this fixed path is missing, the test links it to the source folder four levels
            // above the build output.
            string folder = "/B3/Source.Net/ConsoleUtilities/Console.HtmlHelpWrapper";
            if (!Directory.Exists(folder))
            {
                Directory.CreateDirectory(Path.GetDirectoryName(folder));
                // A link left to a checkout that is gone.
                File.Delete(folder);
                File.CreateSymbolicLink(folder, Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../../src")));
            }

            var run = RunProgram("-test");

            Assert.Contains(Path.GetFullPath(folder + "/TestFolder/Manual.chm") + " topic 2 window \n", run.Output);
            // Removing "\r" evens out line endings, and the last verbose line must repeat the
            // handle from the first line.
            Assert.EndsWith("Result: " + WindowHandle(run.Output) + "\n", run.Output.Replace("\r", ""));
        }
    }
}
