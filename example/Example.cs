// Plays the installer's part: opens a session and calls a custom action by its name.
using System;
using System.Linq;
using System.Reflection;

using InstallShield.Interop;

namespace SampleClassLibrary
{
    /// <summary>
    /// Runs a method named on the command line, as "Class.Method", from this assembly, with the
    /// session handle and arguments that the command line supplies.
    /// </summary>
    public class Example
    {
        public static int Main(string[] args)
        {
            // Arguments after the first are split by whether they contain '='. Those that do, such
            // as ProductName=P, become session properties, and the rest are positional values.
            ILookup<bool, string> split = args.Skip(1).ToLookup(arg => arg.Contains('='));
            int handle = Msi.OpenSession(split[true].ToArray());

            // The name needs exactly one dot: the part before it is the class and the part after
            // it is the method.
            string[] name = args[0].Split('.');
            Type type = typeof(LegacyClass).Assembly.GetType("SampleClassLibrary." + name[0]);
            MethodInfo method = type.GetMethod(name[1]);
            // A parameter named handle gets the session handle. Every other parameter at position
            // i takes the i-th positional value, converted to that parameter's type.
            object[] values = method.GetParameters()
                .Select((p, i) => p.Name == "handle" ? handle : Convert.ChangeType(split[false].ElementAt(i), p.ParameterType))
                .ToArray();
            try
            {
                // Static methods are invoked with no target. Instance methods need a public
                // parameterless constructor.
                Console.WriteLine(method.Invoke(method.IsStatic ? null : Activator.CreateInstance(type), values));
                return 0;
            }
            catch (TargetInvocationException e)
            {
                // Invoke wraps anything the called method throws, so the inner message is printed.
                // Errors in lookup or conversion are not caught here.
                Console.WriteLine("Setup aborted: " + e.InnerException.Message);
                return 1;
            }
        }
    }
}
