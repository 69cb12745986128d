using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
namespace Agilent.Infiniium.AppFW.Basics {
	/// <summary>
	/// Reads config.txt once through the singleton I. Each line is a property name and a value; the
	/// name may be one of this class's public properties or one registered through AddProperty.
	/// </summary>
	public class InternalSettingsMgr : IInternalSettings {
		private readonly string BAD_TYPE = "Bad input parameter: '{0}' cannot be converted to type '{1}'";
		private readonly string COMMENT = "#";
		private readonly string CONFIG_FILE_NAME = "config.txt";
		private readonly string ERROR_CAPTION = "Error in config.txt";
		private readonly string ERROR_PREFIX = "Error processing internal setting: ";
		private readonly string ERROR_SUFFIX = "\r\n\r\nIgnoring this setting.";
		public InternalSettingsMgr() {
		}
		/// <summary>
		/// Static, so registrations from every caller share one list, and entries added after
		/// Initialize are not seen by that parse.
		/// </summary>
		private static readonly List<AteType.PluginPropertyInfo> mAppProperties = new List<AteType.PluginPropertyInfo>();
		private List<NameValuePair> mActiveSettings = new List<NameValuePair>();
		private static readonly InternalSettingsMgr sInstance = new InternalSettingsMgr();
		public struct NameValuePair {
			private readonly string mName;
			private readonly string mValue;
			internal NameValuePair(string name, string value) {
				mName = name;
				mValue = value;
			}
			public string Name {
				get { return mName; }
			}
			public string Value {
				get { return mValue; }
			}
		}
		public static InternalSettingsMgr I {
			get { return sInstance; }
		}
		#region IInternalSettings Members
		public List<NameValuePair> ActiveSettings {
			get { return mActiveSettings; }
		}
		private bool mAnalyzeTimeouts;
		public bool AnalyzeTimeouts {
			get { return mAnalyzeTimeouts; }
			internal set { mAnalyzeTimeouts = value; }
		}
		private int mTraceTestStepFlow;
		public int TraceTestStepFlow {
			get { return mTraceTestStepFlow; }
			internal set { mTraceTestStepFlow = value; }
		}
		private bool mExposeInternalVariables;
		public bool ExposeInternalVariables {
			get { return mExposeInternalVariables; }
			internal set { mExposeInternalVariables = value; }
		}
		private bool mNoScope;
		public bool NoScope {
			get { return mNoScope; }
			internal set { mNoScope = value; }
		}
		/// <summary>
		/// Add a new property to the list of allowable configuration parameters.
		/// </summary>
		/// <param name="publishedName">The name users will see when referring to the configuration item.</param>
		/// <param name="owner">Owner that holds accessor to internal variable.</param>
		/// <param name="actualName">The actual name of the parameter we'll get/set as a PropertyInfo.</param>
		public void AddProperty(string publishedName, object owner, string actualName) {
			mAppProperties.Add(new AteType.PluginPropertyInfo(publishedName, owner, actualName));
		}
		private bool mForceReleaseLookAndFeel;
		public bool ForceReleaseLookAndFeel {
			get { return mForceReleaseLookAndFeel; }
			internal set { mForceReleaseLookAndFeel = value; }
		}
		private bool mGenerateRemoteInfoDocs;
		public bool GenerateRemoteInfoDocs {
			get { return mGenerateRemoteInfoDocs; }
			internal set { mGenerateRemoteInfoDocs = value; }
		}
		private bool mPrintAllConfigInfo;
		public bool PrintAllConfigInfo {
			get { return mPrintAllConfigInfo; }
			internal set { mPrintAllConfigInfo = value; }
		}
		private bool mInhibitScreenCapture;
		public bool InhibitScreenCapture {
			get { return mInhibitScreenCapture; }
			internal set { mInhibitScreenCapture = value; }
		}
		#endregion
		#region Internal Data Members
		/// <summary>
		/// A missing config file is not an error; all settings keep their defaults.
		/// </summary>
		public void Initialize(string startupPath) {
			string configFilePath = Path.Combine(startupPath, CONFIG_FILE_NAME);
			if (File.Exists(configFilePath)) {
				using (StreamReader reader = new StreamReader(configFilePath)) {
					mParseInternalConfigs(reader);
				}
			}
		}
		private void mParseInternalConfigs(StreamReader streamReader) {
			while (!streamReader.EndOfStream) {
				// Tabs become spaces so either can separate name from value. Splitting on single
				// spaces means two spaces leave an empty value part, and only the second part is
				// used, so a value cannot contain spaces.
				string rawLine = streamReader.ReadLine().Replace('\t', ' ');
				string[] lineParts = rawLine.Split(new char[] { ' ' });
				string propertyName = lineParts[0].Trim();
				// Blank lines and lines whose first word starts with # are skipped without a
				// message.
				if (propertyName.Length > 0 && (!propertyName.StartsWith(COMMENT))) {
					string errorMessage = string.Empty;
					// Names are matched with ==, so a wrong case counts as an unknown property.
					if (mIsProperty(propertyName)) {
						if (lineParts.Length < 2) {
							errorMessage = ERROR_PREFIX + rawLine + "\r\nNo value specified." + ERROR_SUFFIX;
							MessageBox.Show(errorMessage, ERROR_CAPTION);
							continue;
						}
						string value = lineParts[1].Trim();
						// Each bad line gets its own message box and is skipped; parsing carries
						// on with the next line.
						bool changed = mSetProperty(propertyName, value, ref errorMessage);
						if (!changed) {
							MessageBox.Show(ERROR_PREFIX + rawLine + "\r\n" + errorMessage + ERROR_SUFFIX, ERROR_CAPTION);
							continue;
						}
					} else {
						errorMessage = ERROR_PREFIX + rawLine + "\r\nProperty '" + propertyName + "' does not exist. \r\nNote: Property names are case sensitive." + ERROR_SUFFIX;
						MessageBox.Show(errorMessage, ERROR_CAPTION);
					}
				}
			}
		}
		// Determine if passed parameter is a property.
		private bool mIsProperty(string command) {
			bool result = false;
			// Check our configuration parameters.
			PropertyInfo[] properties = this.GetType().GetProperties();
			foreach (PropertyInfo pInfo in properties) {
				if (pInfo.Name == command) {
					result = true;
					break;
				}
			}
			// Check and app-specific ones.
			foreach (AteType.PluginPropertyInfo ppi in mAppProperties) {
				if (ppi.Property == null) {
					continue;
				}
				if (ppi.PublishedName == command) {
					result = true;
					break;
				}
			}
			return result;
		}
		/// <summary>
		/// Registered properties are checked after this class's own, so on a name clash the owner
		/// here and the PropertyInfo below both come from the registered entry.
		/// </summary>
		private object mGetPropertyOwner(string command) {
			object result = null;
			// Check our configuration parameters.
			PropertyInfo[] properties = this.GetType().GetProperties();
			foreach (PropertyInfo pInfo in properties) {
				if (pInfo.Name == command) {
					result = this;
					break;
				}
			}
			// Check and app-specific ones.
			foreach (AteType.PluginPropertyInfo ppi in mAppProperties) {
				if (ppi.Property == null) {
					continue;
				}
				if (ppi.PublishedName == command) {
					result = ppi.Owner;
					break;
				}
			}
			return result;
		}
		private PropertyInfo mGetPropertyInfo(string command) {
			PropertyInfo result = null;
			// Check our configuration parameters.
			PropertyInfo[] properties = this.GetType().GetProperties();
			foreach (PropertyInfo pInfo in properties) {
				if (pInfo.Name == command) {
					result = pInfo;
					break;
				}
			}
			// Check and app-specific ones.
			foreach (AteType.PluginPropertyInfo ppi in mAppProperties) {
				if (ppi.Property == null) {
					continue;
				}
				if (ppi.PublishedName == command) {
					result = ppi.Property;
					break;
				}
			}
			return result;
		}
		/// <summary>
		/// Set the passed property to the passed value.
		/// </summary>
		/// <param name="propertyName">User-supplied property name.</param>
		/// <param name="propertyValue">User-supplied property value.</param>
		/// <param name="errorMessage">Error message to be returned.</param>
		/// <returns>Did the set operation succeed?</returns>
		private bool mSetProperty(string propertyName, string propertyValue, ref string errorMessage) {
			bool valid = true;
			PropertyInfo pInfo = this.mGetPropertyInfo(propertyName);
			// Assume that the value is of type string.
			object interpretedValue = propertyValue;
			// Determine the type of the property.
			Type propertyType = pInfo.PropertyType;
			// Only int and bool values are converted; a string property gets the raw string and any
			// other property type is rejected. bool.Parse accepts True or False in any case, so "1"
			// is rejected.
			if (propertyType == typeof(int)) {
				try {
					interpretedValue = int.Parse(propertyValue);
				} catch (Exception) {
					valid = false;
				}
			} else if (propertyType == typeof(bool)) {
				try {
					interpretedValue = bool.Parse(propertyValue);
				} catch (Exception) {
					valid = false;
				}
			} else if (!propertyType.IsInstanceOfType(interpretedValue)) {
				valid = false;
			}
			if (!valid) {
				errorMessage = string.Format(BAD_TYPE, propertyValue, propertyType);
				return false;
			}
			// For a static property the owner is the registered Type, which SetValue ignores.
			pInfo.SetValue(this.mGetPropertyOwner(propertyName), interpretedValue, null);
			// Only successfully applied settings are recorded, in file order, so a name set twice
			// appears twice.
			this.ActiveSettings.Add(new NameValuePair(propertyName, propertyValue));
			return true;
		}
		#endregion
	}
}
