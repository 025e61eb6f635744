/*
 * Boots a headless run of the app and drives it with typed command lines. The Session constructor
 * applies the options to the engine, registers every class marked with SceneAttribute through its
 * Build method, loads "Start" and then runs about three seconds of frames. Run splits a line into
 * a command name and the rest, finds the static method marked with CommandAttribute under that
 * name, and invokes it with the session. Program feeds console lines to Run until quit is
 * requested or input ends, and Start does the same for tests by returning each command's output.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace Player
{
	/// Marks a scene builder: a static class with a static Build() that creates the scene's objects.
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class SceneAttribute : Attribute { public readonly string Name; public SceneAttribute(string name) { Name = name; } }

	/// Marks a command: a static method (Session, string args) → void.
	[AttributeUsage(AttributeTargets.Method)]
	public sealed class CommandAttribute : Attribute { public readonly string Name; public CommandAttribute(string name) { Name = name; } }

	/// One run of the app: options, scenes, frames and the commands typed.
	public sealed class Session
	{
		/// <summary>
		/// Built on the first Run and shared by every session; ToDictionary throws if two methods
		/// declare the same command name.
		/// </summary>
		static Dictionary<string, MethodInfo> commands;
		public readonly StringWriter Captured;

		/// Boots the app: sets the options, registers the scenes, loads "Start" and runs the splash.
		public Session(string[] args, TextWriter output)
		{
			Engine.Reset();
			Engine.Out = output;
			// This is read before the loop, so a --data option overrides it.
			string data = Environment.GetEnvironmentVariable("BRARARIX_DATA");
			for (int i = 0; i < args.Length; i++)
			{
				switch (args[i])
				{
					case "--development": Engine.DevelopmentBuild = true; break;
					// args[++i] consumes the option's value, and a missing value throws
					// IndexOutOfRangeException, which Main turns into exit code 2.
					case "--data": data = args[++i]; break;
					case "--dpi": Screen.dpi = float.Parse(args[++i], System.Globalization.CultureInfo.InvariantCulture); break;
					case "--screen":
						string[] wh = args[++i].Split('x');
						Screen.width = int.Parse(wh[0]); Screen.height = int.Parse(wh[1]);
						break;
					case "--language":
						string l = args[++i];
						// Any code other than en, fr or it selects German.
						Application.systemLanguage = l == "en" ? SystemLanguage.English : l == "fr" ? SystemLanguage.French : l == "it" ? SystemLanguage.Italian : SystemLanguage.German;
						break;
					default: throw new ArgumentException("unknown option " + args[i]);
				}
			}
			if (!string.IsNullOrEmpty(data)) Application.persistentDataPath = Path.GetFullPath(data);
			Resources.Root = Path.Combine(AppContext.BaseDirectory, "Resources");
			foreach (Type t in typeof(Session).Assembly.GetTypes())
			{
				SceneAttribute s = t.GetCustomAttribute<SceneAttribute>();
				// Build must be a public, static, parameterless void method, or GetMethod or
				// CreateDelegate fails.
				if (s != null) Engine.RegisterScene(s.Name, (Action)Delegate.CreateDelegate(typeof(Action), t.GetMethod("Build")));
			}
			Engine.LoadNow("Start", UnityEngine.SceneManagement.LoadSceneMode.Single);
			Wait(3f);
		}

		public bool Quit { get { return Engine.QuitRequested; } }

		public void Frames(int n) { for (int i = 0; i < n && !Engine.QuitRequested; i++) Engine.Frame(); }
		/// <summary>
		/// For example, if Step were 0.02, Wait(3) would run 150 frames; at least one frame always
		/// runs.
		/// </summary>
		public void Wait(float seconds) { Frames(Mathf.Max(1, Mathf.RoundToInt(seconds / UnityEngine.Time.Step))); }
		public void Print(string s) { Engine.Out.WriteLine(s); }

		/// Runs one command line; unknown commands say so.
		public void Run(string line)
		{
			line = line.Trim();
			if (line.Length == 0 || line.StartsWith("#")) return;
			string name = line.Split(' ')[0];
			// For "material Crystal _Emission", name is "material" and rest is "Crystal
			// _Emission".
			string rest = line.Substring(name.Length).Trim();
			if (commands == null)
				commands = typeof(Session).Assembly.GetTypes().SelectMany(t => t.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
					.Where(m => m.GetCustomAttribute<CommandAttribute>() != null).ToDictionary(m => m.GetCustomAttribute<CommandAttribute>().Name);
			if (!commands.TryGetValue(name, out MethodInfo m)) { Print("unknown command: " + name + " (commands: " + string.Join(", ", commands.Keys.OrderBy(k => k)) + ")"); return; }
			// Only an exception thrown inside the command is caught and printed as "error: …".
			try { m.Invoke(null, new object[] { this, rest }); }
			catch (TargetInvocationException e) { Print("error: " + e.InnerException.Message); }
		}

		/// For the tests: boots a session writing to a buffer, and answers each command with what it printed.
		public static Func<string, string> Start(string[] args)
		{
			StringWriter buffer = new StringWriter();
			Session s = new Session(args, buffer);
			string boot = buffer.ToString();
			bool first = true;
			return line =>
			{
				// Clearing first makes each reply hold only this command's output; the first reply
				// also carries the boot output.
				buffer.GetStringBuilder().Clear();
				if (line != null) s.Run(line);
				string r = (first ? boot : "") + buffer.ToString();
				first = false;
				return r;
			};
		}
	}

	public static class Program
	{
		public static int Main(string[] args)
		{
			Session s;
			// Bad or missing options go to stderr with exit code 2.
			try { s = new Session(args, Console.Out); }
			catch (Exception e) when (e is ArgumentException || e is FormatException || e is IndexOutOfRangeException) { Console.Error.WriteLine(e.Message); return 2; }
			string line;
			while (!s.Quit && (line = Console.ReadLine()) != null)
			{
				// Echoes each input line so the output reads as a transcript.
				Console.WriteLine("> " + line);
				s.Run(line);
			}
			return 0;
		}
	}
}
