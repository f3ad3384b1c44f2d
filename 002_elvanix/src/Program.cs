/*
 * Runs a TradeForm as the main window on a single-threaded apartment thread.
 */
namespace elvanix
{
	internal static class Program
	{
		[STAThread]
		static void Main()
		{
			Application.Run(new TradeForm());
		}
	}
}
