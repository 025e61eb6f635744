/*
 * Drives the contest panels in a fresh App. The tests reach into the app's own assembly load
 * context by reflection, because GameHub never shows the contest button. Find resolves a component
 * type and FindObjectOfType inside that context, and Call invokes a method chosen by the runtime
 * types of its arguments. OpenHub, OpenForm, Fill and AwaitSend build on each other, in that
 * order. The server address comes from the BRARARIX_CONTEST_URL environment variable, which is
 * process-wide, so tests that depend on it set or clear it before starting the App.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.Loader;
using System.Threading;
using System.Threading.Tasks;
using Xunit;

namespace Brararix.Tests
{
	/// The contest is over since 2016 and GameHub hides its button: these tests begin behind that check,
	/// doing in the app's own copy what the app's code does.
	public class ContestTests
	{
		/// The first active component of a type in the app's copy.
		static object Find(App app, string type)
		{
			// App keeps its load context private, so it is read by reflection. Types loaded in the
			// test's default context are distinct from the copies the app runs on, so
			// FindObjectOfType must come from this context to see the app's objects.
			var context = (AssemblyLoadContext)typeof(App).GetField("context", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(app);
			// First throws if no assembly of that name is loaded in the context yet, so Find works
			// only after the App constructor has booted the player.
			Func<string, Assembly> asm = n => context.Assemblies.First(a => a.GetName().Name == n);
			return asm("Stubs").GetType("UnityEngine.Object").GetMethod("FindObjectOfType", new[] { typeof(Type) }).Invoke(null, new object[] { asm("Assembly-CSharp").GetType(type) });
		}

		/// <summary>
		/// The overload is matched on the exact runtime types of the arguments: a null argument
		/// throws, and a parameter declared as a base type is not matched. With no arguments the
		/// parameterless overload is taken, as for onClick's Invoke().
		/// </summary>
		static object Call(object o, string method, params object[] args) { return o.GetType().GetMethod(method, args.Select(a => a.GetType()).ToArray()).Invoke(o, args); }

		/// Presses GameHub's hidden contest button: the hub loads "WettbewerbPanels" and opens WettbewerbHub.
		static string OpenHub(App app)
		{
			app.Do("click ToGameHubButton", "wait 2");
			// Find runs twice here, once to get the field and once for the instance; both calls
			// return the first active GameHub.
			object button = Find(app, "GameHub").GetType().GetField("WettbewerbButton").GetValue(Find(app, "GameHub"));
			// Invoking the button's onClick event directly stands in for a click the UI cannot
			// deliver while the button is hidden.
			Call(button.GetType().GetField("onClick").GetValue(button), "Invoke");
			return app.Do("wait 4", "screen");
		}

		/// The hub, then the entry form, opened as the end of the game opens it after loading the contest scene.
		static string OpenForm(App app)
		{
			OpenHub(app);
			// The string argument makes Call pick OpenPanelForward(string).
			Call(Find(app, "PanelManager"), "OpenPanelForward", "TeilnahmeFormular");
			return app.Do("wait 2", "screen");
		}

		static string Fill(App app, string name, string firstname, string birthday, string email)
		{
			// Submits right after typing; half a game second lets the form show either the error
			// or the WettbewerbSEND panel before the screen is captured.
			return app.Do("type nameField " + name, "type firstnameField " + firstname, "type birthdayField " + birthday, "type emailField " + email, "click AbsendenButton", "wait 0.5", "screen");
		}

		/// Runs frames until the send ends in WettbewerbOK or WettbewerbNOK, and that panel's opening has ended
		/// (the answer comes at any moment of real time; a click during a transition is ignored, as on the phone).
		static string AwaitSend(App app)
		{
			// At most 100 rounds, each one game second plus 100 ms of real sleep, so the server's
			// reply has at least about ten real seconds to arrive. The extra "wait 1" after a hit
			// lets the panel's opening transition end, so the caller's next click is not dropped.
			for (int i = 0; i < 100; i++)
			{
				string s = app.Do("wait 1", "screen");
				if (s.Contains("[panel WettbewerbOK]") || s.Contains("[panel WettbewerbNOK]")) return s + app.Do("wait 1");
				Thread.Sleep(100);
			}
			// On timeout the last screen is returned, and the caller's assertion fails showing it.
			return app.Do("screen");
		}

		[Fact]
		public void TheHubSaysTheContestIsOverAndShowsNoDrawsAheadAndBackReturnsToGameHub()
		{
			App app = new App();
			string hub = OpenHub(app);
			Assert.Contains("[panel WettbewerbHub]", hub);
			Assert.Contains("text teilnahmeText1: Der Wettbewerb ist vorbei", hub);
			string notYet = app.Do("click TeilnehmenButton", "wait 2", "screen");
			Assert.Contains("[panel WettbewerbNotYet]", notYet);
			Assert.Contains("text title: Wettbewerb beendet", notYet);
			Assert.Contains("fontSize = 65", app.Do("inspect WettbewerbNotYet/Center/title"));
			Assert.DoesNotContain("[panel WettbewerbNotYet]", app.Do("click OKButton", "wait 2", "screen"));
			string prizes = app.Do("click PreiseButton", "wait 2", "screen");
			Assert.Contains("[panel Preise]", prizes);
			Assert.Contains("text paragraphPrefab(Clone): -", prizes);
			Assert.Contains("[panel WettbewerbHub]", app.Do("click BackButton", "wait 2", "screen"));
			string gameHub = app.Do("click BackButton", "wait 4", "screen");
			Assert.Contains("[panel GameHub]", gameHub);
			Assert.DoesNotContain("WettbewerbButton", gameHub);
		}

		[Fact]
		public void TheFormSaysWhatIsWrongFailsWithoutAServerAndIsPrefilledNextTime()
		{
			// With the variable cleared the app has no server to send to, so the send ends in
			// "Keine Verbindung zum Server".
			Environment.SetEnvironmentVariable("BRARARIX_CONTEST_URL", null);
			App app = new App();
			Assert.Contains("[panel TeilnahmeFormular]", OpenForm(app));
			// Submitting the empty form goes straight to WettbewerbNOK without a send.
			string nok = app.Do("click AbsendenButton", "wait 0.5", "screen");
			Assert.Contains("[panel WettbewerbNOK]", nok);
			Assert.Contains("text errorText: Bitte füll alle Felder richtig aus.", nok);
			Assert.Contains("color = RGBA(0.922, 0.000, 0.000, 1.000)", app.Do("inspect errorText"));
			app.Do("click AbortButton", "wait 2");
			Assert.Contains("[panel WettbewerbSEND]", Fill(app, "Muster", "Anna", "20.05.1990", "anna@example.ch"));
			Assert.Contains("text errorText: Keine Verbindung zum Server", AwaitSend(app));
			app.Do("click AbortButton", "wait 2");
			Assert.Contains("[panel Teilnahmebedingungen]", app.Do("click TeilnahmebedingungenButton", "wait 2", "screen"));
			Assert.Contains("[panel TeilnahmeFormular]", app.Do("click BackButton", "wait 2", "screen"));

			// Restart unloads this copy and boots a new one over the same data folder, so the
			// prefilled fields show that the typed entries were stored in that folder.
			app = app.Restart();
			string form = OpenForm(app);
			Assert.Contains("field nameField = \"Muster\"", form);
			Assert.Contains("field emailField = \"anna@example.ch\"", form);
		}

		[Fact]
		public void EachMalformedFieldIsRefusedAtOnce()
		{
			App app = new App();
			OpenForm(app);
			foreach (string[] f in new[] {
				new[] { " ", "Anna", "20.05.1990", "anna@example.ch" },
				new[] { "Muster", "Anna", "gestern", "anna@example.ch" },
				new[] { "Muster", "Anna", "20.05.1990", "anna.example.ch" } })
			{
				string s = Fill(app, f[0], f[1], f[2], f[3]);
				Assert.Contains("text errorText: Bitte füll alle Felder richtig aus.", s);
				Assert.DoesNotContain("WettbewerbSEND", s);
				app.Do("click AbortButton", "wait 2");
			}
		}

		[Fact]
		public void TheEntryIsPostedToTheServerAndOnlyItsSuccessCountsAsSent()
		{
			// Binding port 0 lets the OS pick a free port. The probe is stopped again so that
			// HttpListener can take that port.
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			string url = "http://127.0.0.1:" + port + "/entry/";
			using HttpListener server = new HttpListener();
			server.Prefixes.Add(url);
			server.Start();
			// Both are shared with the server task. The first entry gets 500, which the app
			// reports like a missing connection; setting 200 makes the second entry succeed.
			int answer = 500;
			string posted = null;
			Task.Run(async () =>
			{
				while (server.IsListening)
				{
					HttpListenerContext c = await server.GetContextAsync();
					// Keeps the method and the whole form body of the latest request only.
					posted = c.Request.HttpMethod + " " + new StreamReader(c.Request.InputStream).ReadToEnd();
					c.Response.StatusCode = answer;
					c.Response.Close();
				}
			});
			Environment.SetEnvironmentVariable("BRARARIX_CONTEST_URL", url);
			try
			{
				App app = new App();
				OpenForm(app);
				Fill(app, "Muster", "Anna", "20.05.1990", "anna@example.ch");
				Assert.Contains("text errorText: Keine Verbindung zum Server", AwaitSend(app));
				app.Do("click AbortButton", "wait 2");
				answer = 200;
				Fill(app, "Muster", "Anna", "20.05.1990", "anna@example.ch");
				Assert.Contains("[panel WettbewerbOK]", AwaitSend(app));
				// The birthday typed as 20.05.1990 is posted as 1990-05-20, and form URL encoding
				// turns "@" into %40.
				Assert.Equal("POST name=Muster&firstname=Anna&birthday=1990-05-20&email=anna%40example.ch", posted);
				Assert.Contains("[panel WettbewerbHub]", app.Do("click OKButton", "wait 2", "screen"));
			}
			finally { Environment.SetEnvironmentVariable("BRARARIX_CONTEST_URL", null); }
		}
	}
}
