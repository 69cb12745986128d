namespace Agilent.Infiniium.AppFW.Basics {
	/// <summary>
	/// Read-only view of the settings; the setters are internal, so only the settings manager
	/// changes them.
	/// </summary>
	public interface IInternalSettings {
		bool ForceReleaseLookAndFeel { get; }
		bool GenerateRemoteInfoDocs { get; }
		bool PrintAllConfigInfo { get; }
		bool InhibitScreenCapture { get; }
		bool AnalyzeTimeouts { get; }
		int TraceTestStepFlow { get; }

		/// <summary>
		/// Registers the plugin property actualName under publishedName; owner may be an instance or
		/// a Type for a static property.
		/// </summary>
		void AddProperty(string publishedName, object owner, string actualName);
	}
}
