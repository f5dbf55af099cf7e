/*
 * Starts the program by passing the command-line arguments unchanged to a new console application
 * instance.
 */
using System;
using B3.ConsoleKit;
using B3.CoreKit;
using B3.CoreKit.IO;
using B3.CoreKit.Logging;

namespace Console.HtmlHelpWrapper
{
    internal class SimpleClean
    {
        /// <summary>
        /// Runs the main thread in a COM single-threaded apartment.
        /// </summary>
        [STAThread]
        private static void Main(string[] args)
        {
            HtmlHelpWrapperConsoleApplication application = new HtmlHelpWrapperConsoleApplication();
            application.Run(args);
        }
    }
}
