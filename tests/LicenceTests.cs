/*
 * Checks the licence agreement, the trial values kept in the registry, the detection of a clock
 * set back, and the registration form. Date builds the same unpadded month/day/year text as the
 * stored values, so the two can be compared as strings. StartAndPress starts the program through
 * Harness.Start with a callback for each form it shows. Forms that are ready are closed, and a
 * chosen button is clicked once on each agreement form. Install builds the common start state: a
 * trial recorded by one check, then an accepted agreement.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace CrossConvert.Tests
{
	public class LicenceTests
	{
		private const string Trial = "HKEY_LOCAL_MACHINE\\SOFTWARE\\ZENNODOR\\ShoppingFever";

		private static string Date(DateTime d)
		{
			return d.Month + "/" + d.Day + "/" + d.Year;
		}

		private static void SetTrial(string name, DateTime value)
		{
			// OpenSubKey returns null for a missing key, so this relies on Install having created
			// the trial key first.
			Registry.LocalMachine.OpenSubKey(Trial, true).SetValue(name, Date(value));
		}

		/// <summary>Starts the program, notes the windows it shows and presses press(form) on the agreement.</summary>
		private static List<string> StartAndPress(Func<Form, Button> press, List<string> shown)
		{
			// Records each agreement form the first time the callback sees it, so the button is
			// clicked only once per form.
			HashSet<Form> pressed = new HashSet<Form>();
			return Harness.Start(f =>
			{
				shown.Add(f.GetType().Name);
				if (Harness.Ready(f))
					f.Close();
				else if (f is LicenceForm && pressed.Add(f))
					f.BeginInvoke((MethodInvoker)(() => press(f).PerformClick()));
			});
		}

		[Fact]
		public void TheAgreementShowsUntilItIsAcceptedAndTheMainWindowAfterARestart()
		{
			Harness.Reset();
			List<string> shown = new List<string>();
			// button2 leaves the agreement unaccepted: nothing is reported, and the next start
			// still shows the agreement.
			Assert.Empty(StartAndPress(f => Harness.Field<Button>(f, "button2"), shown));
			Assert.Equal(new[] { "LicenceForm" }, shown.Distinct());

			shown.Clear();
			Assert.Equal(new[] { "Restart the application!" }, StartAndPress(f => Harness.Field<Button>(f, "button1"), shown));
			Assert.Equal(new[] { "LicenceForm" }, shown.Distinct());

			shown.Clear();
			// No agreement form appears any more, so the null press is never called.
			StartAndPress(null, shown);
			Assert.Equal(new[] { "MainForm" }, shown.Distinct());
		}

		[Fact]
		public void TheFirstStartRecordsAFifteenDayTrialAndLaterStartsTellItsEnd()
		{
			Harness.Reset();
			reg_test.zennodor_reg check = new reg_test.zennodor_reg("ShoppingFever", "", "SF1");
			// The first check returns false with no message and writes the expiry, install date
			// and flag values read below.
			Assert.Empty(Harness.Run(() => Assert.False(check.progResgister())));
			RegistryKey trial = Registry.LocalMachine.OpenSubKey(Trial);
			Assert.Equal(Date(DateTime.Now.AddDays(15)), trial.GetValue("Exp Date"));
			Assert.Equal(Date(DateTime.Now), trial.GetValue("Install Date"));
			Assert.Equal("1", trial.GetValue("Licenced"));

			DateTime end = DateTime.Now.AddDays(15).Date;
			// On the second check the reminder question is answered No; end is taken at midnight
			// so its text matches the message.
			var messages = Harness.Run(() => Assert.True(check.progResgister()), null, DialogResult.No);
			Assert.Equal(new[] { "The trial period of ShoppingFever expires in " + end + ". Do you want to register now?" }, messages);
		}

		/// <summary>A trial recorded by an earlier start, the agreement accepted.</summary>
		private static void Install()
		{
			Harness.Reset();
			Assert.Empty(Harness.Run(() => new reg_test.zennodor_reg("ShoppingFever", "", "SF1").progResgister()));
			Harness.AcceptLicence();
		}

		[Fact]
		public void PastTheTrialTheProgramOffersRegistrationAndClosesWhenRefused()
		{
			Install();
			// An expiry dated yesterday puts the program past its trial.
			SetTrial("Exp Date", DateTime.Now.AddDays(-1));
			List<string> shown = new List<string>();
			var messages = Harness.Start(f => shown.Add(f.GetType().Name), DialogResult.OK, DialogResult.No);
			Assert.Equal("The trial period of ShoppingFever has expired. Do you want to register now?", messages.Last());
			Assert.Contains("MainForm", shown);
		}

		[Fact]
		public void AClockSetBackIsRefusedAndTheProgramCloses()
		{
			Install();
			// A last-use date two days ahead makes today look earlier than the last start.
			SetTrial("Last Date", DateTime.Now.AddDays(2));
			var messages = Harness.Start(f => { });
			Assert.Equal(new[] { "Date has been Changed. Please set the Date right." }, messages);
		}

		[Fact]
		public void TheRegistrationFormRefusesWrongAndEmptyKeysResetsAndGivesHelp()
		{
			Install();
			reg_test.register form = new reg_test.register("ShoppingFever", "SF1", "");
			TextBox[] boxes = { Harness.Field<TextBox>(form, "txtKey"), Harness.Field<TextBox>(form, "txtKey1"), Harness.Field<TextBox>(form, "txtKey2") };
			var messages = Harness.Run(() =>
			{
				form.Show();
				boxes[0].Text = "ABCD";
				boxes[1].Text = "EFGH";
				boxes[2].Text = "JKLMN";
				Harness.Click(Harness.Field<Button>(form, "butOK"));
				// Reset empties all three boxes, so the second OK checks an empty key and gives
				// the same refusal.
				Harness.Click(Harness.Field<Button>(form, "btnReset"));
				Assert.All(boxes, b => Assert.Equal("", b.Text));
				Harness.Click(Harness.Field<Button>(form, "butOK"));
				Harness.Click(Harness.Field<Button>(form, "butHelp"));
				form.Close();
			});
			Assert.Equal(new[] { "The enterred key is not valid.", "The enterred key is not valid.", "For any problems concerning this software please write to:  support@vendor.example" }, messages);
			// Refused keys leave the trial flag unchanged.
			Assert.Equal("1", Registry.LocalMachine.OpenSubKey(Trial).GetValue("Licenced"));
		}
	}
}
