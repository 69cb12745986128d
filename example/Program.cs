using System;
using System.Windows.Forms;
namespace Agilent.Infiniium.AppFW.Basics.Example {
	/// <summary>
	/// Loads config.txt from the folder named by the first argument, or from the program's own
	/// folder, and prints the settings applied.
	/// </summary>
	public static class Program {
		/// <summary>
		/// The program's own setting, set by a line such as "Greeting hello" in config.txt.
		/// </summary>
		public static string Greeting { get; set; }
		[STAThread]
		public static void Main(string[] args) {
			InternalSettingsMgr.I.AddProperty("Greeting", typeof(Program), "Greeting");
			InternalSettingsMgr.I.Initialize(args.Length > 0 ? args[0] : Application.StartupPath);
			foreach (InternalSettingsMgr.NameValuePair setting in InternalSettingsMgr.I.ActiveSettings) {
				Console.WriteLine(setting.Name + " " + setting.Value);
			}
		}
	}
}
