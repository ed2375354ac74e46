using System.CodeDom.Compiler;
using System.Configuration;

namespace App.Setup;

[GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "11.0.0.0")]
internal sealed class AppSettings : ApplicationSettingsBase
{
	public static AppSettings Default
	{
		get
		{
			return defaultInstance;
		}
	}

  private static AppSettings defaultInstance = (AppSettings)global::System.Configuration.ApplicationSettingsBase.Synchronized(new AppSettings());
}
