using System.Diagnostics;

namespace PatrolMaster3
{
    /// <summary>
    /// Started by a 64-bit PatrolMaster3 with its own path and at most one argument: starts it
    /// again with /STARTER before that argument.
    /// </summary>
    static class Starter
    {
        static void Main(string[] args)
        {
            string param = "/STARTER";
            if (args.Length > 1)
            {
                param += " \"" + args[1] + "\"";
            }
            Process.Start(args[0], param);
        }
    }
}
