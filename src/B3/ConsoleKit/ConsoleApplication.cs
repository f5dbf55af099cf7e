/*
 * Turns command-line tokens into a case-insensitive map of names to values, then calls the derived
 * tool's Run() and makes its return value the process exit code. The typed getters read that map,
 * so they only see arguments once Run(string[]) has parsed them. CheckStringArgument and
 * RaiseException throw ApplicationException, which Run(string[]) catches alongside any other
 * exception, writing it to standard error and returning 1.
 */
using System;
using System.Collections.Generic;

namespace B3.ConsoleKit
{
    // Base of a console tool: reads "-name value" pairs and bare "-name" flags, runs the tool and
    // makes its result the exit code; an error becomes its message on standard error.
    public abstract class ConsoleApplication
    {
        /// <summary>
        /// Ignoring case makes "-ID" and "-id" the same key, and a repeated name keeps its last
        /// value.
        /// </summary>
        private readonly Dictionary<string, string> arguments = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public bool Verbose { get; set; }

        public int Run(string[] args)
        {
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i].StartsWith("-"))
                {
                    // A following token counts as a value only if it does not start with "-". For
                    // example, "-id 7 -test" gives id=7 and test=null.
                    bool hasValue = i + 1 < args.Length && !args[i + 1].StartsWith("-");
                    // ++i consumes the value so the loop does not treat it as a name.
                    arguments[args[i].Substring(1)] = hasValue ? args[++i] : null;
                }
            }

            int result;
            try
            {
                result = Run();
                if (Verbose)
                {
                    System.Console.WriteLine("Result: {0}", result);
                }
            }
            catch (Exception exception)
            {
                System.Console.Error.WriteLine(Verbose ? exception.ToString() : exception.Message);
                result = 1;
            }

            Environment.ExitCode = result;
            return result;
        }

        protected abstract int Run();

        protected string GetStringArgument(string name, string defaultValue)
        {
            string value;
            // A bare flag is stored with a null value and so yields the default here.
            return arguments.TryGetValue(name, out value) && value != null ? value : defaultValue;
        }

        protected int GetIntArgument(string name, int defaultValue)
        {
            string value = GetStringArgument(name, null);
            // A non-numeric value makes int.Parse throw, which Run(string[]) reports as an error.
            return value == null ? defaultValue : int.Parse(value);
        }

        protected bool GetBoolArgument(string name)
        {
            // True for a name given with or without a value.
            return arguments.ContainsKey(name);
        }

        protected void CheckStringArgument(string name)
        {
            if (GetStringArgument(name, null) == null)
            {
                RaiseException("The argument -{0} is missing", name);
            }
        }

        protected void RaiseException(string format, params object[] args)
        {
            throw new ApplicationException(string.Format(format, args));
        }
    }
}
