/*
 * Starts the WinForms application. It sets the visual styles, records in isAdminRights whether the
 * current Windows user belongs to the built-in Administrators role, and then runs InstallerForm
 * until that form closes.
 */
using System;
using System.Windows.Forms;

namespace App.Setup;

internal static class Startup
{
	/// <summary>
	/// Stays null unless something sets it; TermsTextBox then falls back to StringTable.A() as its
	/// folder.
	/// </summary>
	private static string basicplanpfadValue;

	public static bool isAdminRights;

	public static string basicplanpfad
	{
		get => basicplanpfadValue;
		set => basicplanpfadValue = value;
	}

	[STAThread]
	private static void Main()
	{
    Application.EnableVisualStyles();
    Application.SetCompatibleTextRenderingDefault(false);
    System.Security.Principal.WindowsIdentity identity = System.Security.Principal.WindowsIdentity.GetCurrent();
    System.Security.Principal.WindowsPrincipal principal = new System.Security.Principal.WindowsPrincipal(identity);
    isAdminRights = principal.IsInRole(System.Security.Principal.WindowsBuiltInRole.Administrator);
    Application.Run(new App.Categories.InstallerForm());
  }
}
