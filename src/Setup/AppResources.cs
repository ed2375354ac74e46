using System.ComponentModel;
using System.Diagnostics;
using System.CodeDom.Compiler;
using System.Globalization;
using System.Resources;
using System.Drawing;
using TextTable;

namespace App.Setup;

[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "18.0.0.0")]
[DebuggerNonUserCode]
internal class AppResources
{
	private static ResourceManager resourceMan;

	private static CultureInfo resourceCulture;

	internal AppResources()
	{
	}

  [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
  internal static System.Resources.ResourceManager ResourceManager {
		get {
			if (resourceMan == null) {
				var temp = new System.Resources.ResourceManager("App.Setup.AppResources", typeof(AppResources).Assembly);
				resourceMan = temp;
			}
			return resourceMan;
		}
	}

	[EditorBrowsable(EditorBrowsableState.Advanced)]
	internal static CultureInfo Culture
	{
		get
		{
			return resourceCulture;
		}
		set
		{
			resourceCulture = value;
		}
	}

	internal static Bitmap iHelp
	{
		get
		{
			object obj = ResourceManager.GetObject(StringTable.S(), resourceCulture);
			return (Bitmap)obj;
		}
	}

	internal static Bitmap Install
	{
		get
		{
			object obj = ResourceManager.GetObject(StringTable.s(), resourceCulture);
			return (Bitmap)obj;
		}
	}

	internal static Bitmap LoginBasicPLAN
	{
		get
		{
			object obj = ResourceManager.GetObject(StringTable.T(), resourceCulture);
			return (Bitmap)obj;
		}
	}

	internal static Bitmap Ordner
	{
		get
		{
			object obj = ResourceManager.GetObject(StringTable.t(), resourceCulture);
			return (Bitmap)obj;
		}
	}
}
