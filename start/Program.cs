using System;

namespace Start {
	/// <summary>Loads the menu (or the scene its argument names), then runs one typed command a line from standard input
	/// until `quit` or the end of input.</summary>
	public static class Program {
		public static int Main(string[] args) {
			Session session = new Session(args.Length > 0 ? args[0] : "Menu");
			string line;
			while ((line = Console.ReadLine()) != null) {
				string output = session.Run(line);
				if (output.Length > 0) Console.WriteLine(output);
				if (session.Quit) break;
			}
			return 0;
		}
	}
}
