using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Loader;

namespace Brararix.Tests
{
	/// A run of the player, as a user starts it: its own copy of the app (fresh statics, like a new
	/// process) over a data folder that a restart keeps. Each command answers with what the app printed.
	public sealed class App : IDisposable
	{
		sealed class Context : AssemblyLoadContext
		{
			/// <summary>
			/// Collectible, so Dispose can unload the app's copy and a later App gets fresh
			/// statics.
			/// </summary>
			public Context() : base(isCollectible: true) { }
			protected override Assembly Load(AssemblyName name)
			{
				string file = Path.Combine(AppContext.BaseDirectory, name.Name + ".dll");
				// Only these three assemblies get their own copy here. Returning null leaves every
				// other assembly to the default context, which all runs share.
				return name.Name == "Player" || name.Name == "Assembly-CSharp" || name.Name == "Stubs" ? LoadFromAssemblyPath(file) : null;
			}
		}

		readonly Context context = new Context();
		readonly Func<string, string> run;
		public readonly string Data;
		/// What the boot (splash and first panel) printed.
		public readonly string Boot;

		public App(string data = null, params string[] options)
		{
			Data = data ?? FreshFolder();
			// The app sees "--data <folder>" first, then the caller's options in their order.
			string[] args = new string[options.Length + 2];
			args[0] = "--data"; args[1] = Data;
			options.CopyTo(args, 2);
			Assembly player = context.LoadFromAssemblyName(new AssemblyName("Player"));
			// Session.Start returns the app's command runner. Each call runs one command and
			// returns what it printed.
			run = (Func<string, string>)player.GetType("Player.Session").GetMethod("Start").Invoke(null, new object[] { args });
			// A null command runs the boot only.
			Boot = run(null);
		}

		/// Runs commands (one per line) and returns all they printed.
		public string Do(params string[] commands)
		{
			string r = "";
			foreach (string c in commands) r += run(c);
			return r;
		}

		static string FreshFolder() { return Path.Combine(Path.GetTempPath(), "brararix-test-" + Guid.NewGuid().ToString("N")); }

		/// The app started over a fresh data folder holding the given PlayerPrefs lines.
		public static App WithPrefs(string prefs, params string[] options)
		{
			string data = FreshFolder();
			Directory.CreateDirectory(data);
			File.WriteAllText(Path.Combine(data, "PlayerPrefs.txt"), prefs);
			return new App(data, options);
		}

		/// Saved prefs of all 15 boosters spent: no crystal drops.
		public static readonly string AllBoostersSpent = string.Concat(Enumerable.Range(0, 15).Select(i => "pk_booster" + i + "\ti:3\n"));

		/// The app started over a saved, suspended game (PlayerPrefs lines) and continued from the game hub.
		public static App Saved(string prefs)
		{
			App app = WithPrefs("pk_gamestate\ti:3\n" + prefs);
			app.Do("click ToGameHubButton", "wait 2", "click gameContinueButton", "wait 5");
			return app;
		}

		/// What the app has saved (its PlayerPrefs file), empty before the first save.
		public string Prefs() { string f = Path.Combine(Data, "PlayerPrefs.txt"); return File.Exists(f) ? File.ReadAllText(f) : ""; }

		/// Starts the app again over the same data, as after closing it.
		public App Restart(params string[] options) { Dispose(); return new App(Data, options); }

		public void Dispose() { context.Unload(); }
	}
}
