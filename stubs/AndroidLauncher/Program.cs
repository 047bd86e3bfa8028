// Stands in for the phone itself, on the console: starts the app against the backend given, shows
// the screen as text after each input and takes the user's input from standard input, one command
// a line (see Phone), until quit or the end of the input. The main thread is the app's main thread:
// between inputs it keeps pumping the main looper. An exception the app leaves uncaught stops it,
// as on Android.
//   dotnet run --project stubs/AndroidLauncher -- --backend http://127.0.0.1:5080/
using System;
using System.Collections.Generic;
using System.Threading;
using Android.OS;

namespace AndroidLauncher
{
	public static class Program
	{
		public static int Main (string[] args)
		{
			int at = Array.IndexOf (args, "--backend");
			var backend = new Uri (at >= 0 && at + 1 < args.Length ? args [at + 1] : "http://127.0.0.1:5080/");
			var phone = new Phone ();
			var input = new Queue<string> ();
			try {
				phone.Start (backend);
				// Lines are read aside and handed to the main thread through its looper.
				var main = Looper.MainLooper.SynchronizationContext;
				new Thread (() => {
					string line;
					while ((line = Console.ReadLine ()) != null) {
						var read = line;
						main.Post (_ => input.Enqueue (read), null);
					}
					main.Post (_ => input.Enqueue ("quit"), null);
				}) { IsBackground = true }.Start ();
				Console.WriteLine ("Commands: " + Phone.Commands + " (an empty line shows the screen again)");
				Show (phone);
				while (true) {
					while (input.Count == 0)
						Looper.MainLooper.RunUntil (() => input.Count > 0, TimeSpan.FromDays (1));
					var command = input.Dequeue ().Trim ();
					if (command.Equals ("quit", StringComparison.OrdinalIgnoreCase))
						return 0;
					if (phone.Do (command)) {
						Show (phone);
					} else {
						Console.WriteLine (phone.Problem);
						Console.Write ("> ");
					}
				}
			} catch (Exception e) {
				Console.WriteLine ("The app stopped: " + e);
				return 1;
			}
		}

		static void Show (Phone phone)
		{
			Console.WriteLine ();
			foreach (var line in phone.Screen ())
				Console.WriteLine (line);
			Console.Write ("> ");
		}
	}
}
