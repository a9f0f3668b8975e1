/*
 * Holds one shared application-settings object for the program, exposed through Default. The
 * object is built once, when the class is first used, and is wrapped by
 * ApplicationSettingsBase.Synchronized so that settings access from several threads is serialized.
 */
using System.ComponentModel;
using System.Configuration;

namespace MyXtraForms.My
{
	[global::System.Runtime.CompilerServices.CompilerGeneratedAttribute(), global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "12.0.0.0"), global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
	internal sealed class MySettings : global::System.Configuration.ApplicationSettingsBase
	{
		
		/// <summary>
		/// The static initializer runs once per application domain, so every read of Default
		/// returns this same wrapped instance.
		/// </summary>
		private static MySettings defaultInstance = ((MySettings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new MySettings())));

		public static MySettings Default {
			get {
				return defaultInstance;
			}
		}
	}
}
