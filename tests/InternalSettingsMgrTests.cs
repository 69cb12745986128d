/*
 * Tests check how InternalSettingsMgr reads config.txt, applies each name and value to a built-in
 * or registered setting, and lists the lines it accepts in ActiveSettings. mInitialize writes the
 * file into a temporary folder and calls Initialize while a timer closes any open form and records
 * its caption. The singleton keeps entries from earlier runs, so each test counts ActiveSettings
 * first and mNewSettings compares only what comes after that count.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
namespace Agilent.Infiniium.AppFW.Basics.Tests {
	/// <summary>
	/// Static settings of an app, registered through their Type.
	/// </summary>
	public static class StaticAppSettings {
		public static int Retries { get; set; }
	}
	/// <summary>
	/// Goes through the singleton I, as a program does; every test is in this one class, since the
	/// singleton and its registrations are shared.
	/// </summary>
	public class InternalSettingsMgrTests {
		/// <summary>
		/// AddProperty reaches these instance properties by name in SetsRegisteredAppSettings.
		/// </summary>
		public string Greeting { get; set; }
		public double Ratio { get; set; }
		/// <summary>
		/// Writes config.txt into a fresh folder, runs Initialize on it while a timer closes each
		/// error box, and returns the captions of the boxes closed.
		/// </summary>
		private static List<string> mInitialize(params string[] configLines) {
			string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			Directory.CreateDirectory(folder);
			// With no lines no config.txt is written, so the first call in
			// LoadsBuiltInSettingsInFileOrder expects no box and no new settings.
			if (configLines.Length > 0) {
				File.WriteAllLines(Path.Combine(folder, "config.txt"), configLines);
			}
			var captions = new List<string>();
			// The timer is disposed once Initialize returns, so it cannot close forms after this
			// call.
			using (var timer = new Timer { Interval = 50 }) {
				timer.Tick += (sender, e) => {
					// ToList copies the open forms first, because closing one changes
					// Application.OpenForms while it is being enumerated.
					foreach (Form form in Application.OpenForms.Cast<Form>().ToList()) {
						captions.Add(form.Text);
						form.Close();
					}
				};
				timer.Start();
				InternalSettingsMgr.I.Initialize(folder);
			}
			Directory.Delete(folder, true);
			return captions;
		}
		private static List<string> mNewSettings(int countBefore) {
			return InternalSettingsMgr.I.ActiveSettings.Skip(countBefore).Select(p => p.Name + "=" + p.Value).ToList();
		}
		[Fact]
		public void LoadsBuiltInSettingsInFileOrder() {
			IInternalSettings settings = InternalSettingsMgr.I;
			int before = InternalSettingsMgr.I.ActiveSettings.Count;
			Assert.Empty(mInitialize());
			Assert.Equal(before, InternalSettingsMgr.I.ActiveSettings.Count);

			// The comment and blank lines are skipped and a tab separates as a space does. The
			// repeated NoScope ends true, yet both lines are listed.
			Assert.Empty(mInitialize("# a comment", "", "AnalyzeTimeouts True", "TraceTestStepFlow\t3", "NoScope false", "NoScope true"));
			Assert.True(settings.AnalyzeTimeouts);
			Assert.Equal(3, settings.TraceTestStepFlow);
			Assert.True(InternalSettingsMgr.I.NoScope);
			Assert.Equal(new[] { "AnalyzeTimeouts=True", "TraceTestStepFlow=3", "NoScope=false", "NoScope=true" }, mNewSettings(before));
		}
		[Fact]
		public void ReportsEachBadLineAndReadsOn() {
			int before = InternalSettingsMgr.I.ActiveSettings.Count;
			List<string> captions = mInitialize("inhibitScreenCapture True", "NoSuchSetting 1", "InhibitScreenCapture",
				"InhibitScreenCapture 1", "TraceTestStepFlow x", "PrintAllConfigInfo True");
			// Five boxes are expected, for the lowercase name, the unknown name, the missing
			// value, "1" for a flag and "x" for a number. Only PrintAllConfigInfo is kept.
			Assert.Equal(Enumerable.Repeat("Error in config.txt", 5), captions);
			Assert.False(InternalSettingsMgr.I.InhibitScreenCapture);
			Assert.True(InternalSettingsMgr.I.PrintAllConfigInfo);
			Assert.Equal(new[] { "PrintAllConfigInfo=True" }, mNewSettings(before));
		}
		[Fact]
		public void SetsRegisteredAppSettings() {
			InternalSettingsMgr.I.AddProperty("AppGreeting", this, "Greeting");
			// A Type is passed for a static property, and this for instance properties.
			InternalSettingsMgr.I.AddProperty("Retries", typeof(StaticAppSettings), "Retries");
			InternalSettingsMgr.I.AddProperty("Ghost", this, "NoSuchProperty");
			InternalSettingsMgr.I.AddProperty("Ratio", this, "Ratio");
			int before = InternalSettingsMgr.I.ActiveSettings.Count;
			List<string> captions = mInitialize("AppGreeting hello", "Ratio 1.5", "Retries 4", "Ghost x");
			// The Ratio and Ghost lines each give a box and are left out of ActiveSettings.
			Assert.Equal(new[] { "Error in config.txt", "Error in config.txt" }, captions);
			Assert.Equal("hello", Greeting);
			Assert.Equal(4, StaticAppSettings.Retries);
			Assert.Equal(new[] { "AppGreeting=hello", "Retries=4" }, mNewSettings(before));
		}
	}
}
