// Launcher for the MT4 Expert Advisor stand-in (see Ea.cs): starts the EA on a background
// thread, then runs the panel's own entry point in this same process.
// Usage: mono MT4EAStub.exe PREFIX SYMBOL [--closed] [--intercp RATE]
// A line "click <price>" on standard input stands for a click on the chart.
using System.Globalization;

namespace MT4EAStub
{
    internal static class Program
    {
        [STAThread]
        static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("usage: MT4EAStub.exe PREFIX SYMBOL [--closed] [--intercp RATE]");
                return 2;
            }
            int icp = Array.IndexOf(args, "--intercp");
            var ea = new Ea(args[0], args[1], canTrade: !args.Contains("--closed"),
                interCpRate: icp > 0 ? double.Parse(args[icp + 1], CultureInfo.InvariantCulture) : (double?)null);
            ea.Start();
            new Thread(() =>
            {
                string? line;
                while ((line = Console.ReadLine()) != null)
                {
                    string[] words = line.Split(' ');
                    if (words.Length == 2 && words[0] == "click" && double.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out double price))
                        ea.Click(price);
                }
            }) { IsBackground = true }.Start();
            return AppDomain.CurrentDomain.ExecuteAssembly(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "elvanix.exe"));
        }
    }
}
