/*
 * Plugs in a reader made from event lines by writing them to a new temp file named in
 * PATROL_READER. That variable is process-wide, hence test parallelization is off for the whole
 * assembly. The other members reach private fields and handlers by reflection.
 */
using System;
using System.IO;
using System.Reflection;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PatrolMaster.Tests
{
    /// <summary>
    /// Plugs in a fresh stand-in reader, made from the given lines, and reaches the private
    /// members of the program's forms.
    /// </summary>
    static class Reader
    {
        public const string Serial = "FTWS66VC";

        public static void PlugIn(params string[] lines)
        {
            // A new GUID per call keeps one test's erasures from reaching another's reader.
            string file = Path.Combine(Path.GetTempPath(), "reader-" + Guid.NewGuid().ToString("N") + ".txt");
            File.WriteAllLines(file, lines);
            Environment.SetEnvironmentVariable("PATROL_READER", file);
        }

        public static T Field<T>(object owner, string name)
        {
            // A missing field name makes GetField return null, and this line then throws.
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        public static void Click(object owner, string handler)
        {
            try
            {
                owner.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(owner, new object[] { null, EventArgs.Empty });
            }
            catch (TargetInvocationException e)
            {
                // Rethrows the handler's own exception with its stack trace, so Assert.Throws sees
                // that type rather than TargetInvocationException.
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }
    }
}
