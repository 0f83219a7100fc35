using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RegistryWizard.Tests
{
	/// <summary>
	/// A phone registry file of the test's own, and a user who answers the program's boxes.
	/// </summary>
	internal class Phone
	{
		public readonly string FileName = Path.Combine(Path.GetTempPath(), "registrywizard-test.reg");
		/// <summary>
		/// The text of each message box and dialog that came up, in order.
		/// </summary>
		public readonly List<string> Boxes = new List<string>();
		/// <summary>
		/// Picks the button to press for a message box's text.
		/// </summary>
		public Func<string, string> Answer = text => "OK";
		private readonly List<Form> answered = new List<Form>();

		public Phone(string reg)
		{
			File.WriteAllText(FileName, "Windows Registry Editor Version 5.00\r\n\r\n" + reg);
			Environment.SetEnvironmentVariable("REGISTRY_FILE", FileName);
		}

		/// <summary>
		/// Runs the steps on a UI thread of their own, with a timer answering the boxes.
		/// </summary>
		public void Run(Action steps)
		{
			Exception error = null;
			Thread thread = new Thread(() =>
			{
				System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
				timer.Interval = 50;
				timer.Tick += (sender, e) => AnswerBoxes();
				timer.Start();
				try { steps(); }
				catch (Exception ex) { error = ex; }
				timer.Stop();
			});
			thread.SetApartmentState(ApartmentState.STA);
			thread.Start();
			thread.Join();
			if (error != null)
				ExceptionDispatchInfo.Capture(error).Throw();
		}

		/// <summary>
		/// Shows the main form, which runs its Load.
		/// </summary>
		public main Start()
		{
			main form = new main();
			form.Show();
			return form;
		}

		/// <summary>
		/// Lets the UI thread's timers run until the condition holds, for ten seconds at most.
		/// </summary>
		public void Pump(Func<bool> until)
		{
			DateTime end = DateTime.Now.AddSeconds(10);
			while (!until() && DateTime.Now < end)
			{
				Application.DoEvents();
				Thread.Sleep(10);
			}
		}

		/// <summary>
		/// The lines of the file's section for the key, such as @"HKEY_CURRENT_USER\System".
		/// </summary>
		public string[] Section(string key)
		{
			string text = File.ReadAllText(FileName);
			Match match = Regex.Match(text, @"^\[" + Regex.Escape(key) + @"\]\r?\n((?:[""@].*\r?\n?)*)", RegexOptions.Multiline | RegexOptions.IgnoreCase);
			Assert.True(match.Success, "no key " + key);
			return match.Groups[1].Value.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
		}

		private void AnswerBoxes()
		{
			foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
			{
				if (answered.Contains(form) || !form.Visible)
					continue;
				if (form.GetType().Name == "MessageBoxForm")
				{
					answered.Add(form);
					string text = (string) form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
					Boxes.Add(text);
					string button = Answer(text);
					form.Controls.OfType<Button>().First(b => b.Text == button).PerformClick();
				}
				else if (form is info)
				{
					answered.Add(form);
					Boxes.Add(string.Join(" ", form.Controls.Cast<Control>().Select(c => c.Text)));
					form.Close();
				}
			}
		}
	}
}
