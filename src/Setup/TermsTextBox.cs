/*
 * A rich text box whose Pfad property loads a named text. The text comes from a cached file under
 * Startup.basicplanpfad when one exists, or else from a download, and is then passed to
 * DatabaseSettingsForm.ApplyText. Only http, https and mailto links are opened.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using TextTable;

namespace App.Setup;

internal class TermsTextBox : RichTextBox
{
	private string pfad;

	/// <summary>
	/// Both the getter and the setter run LoadText, so each read repeats the file or network
	/// access; the field keeps only the name.
	/// </summary>
	public string Pfad
	{
		get => this.LoadText(pfad);
		set => pfad = this.LoadText(value);
	}

	private string LoadText(string name)
	{
		if (base.DesignMode)
			return name;
		string cachePath = System.IO.Path.Combine((Startup.basicplanpfad ?? StringTable.A()), name + StringTable.a());
    string text;
    if (System.IO.File.Exists(cachePath))
			text = System.IO.File.ReadAllText(cachePath);
		else
		{
			text = App.Categories.ContentDownloader.DownloadText(name + StringTable.a());
			// An empty result, which DownloadText also gives on any error, is not cached, so the
			// next load tries the server again.
			if (text.Length > 0)
				System.IO.File.WriteAllText(cachePath, text);
		}
		DatabaseSettingsForm.ApplyText(this, text);
		return name;
	}

	public TermsTextBox()
	{
    base.DetectUrls = true;
    this.Refresh();
  }

	protected override void OnLinkClicked(LinkClickedEventArgs e)
	{
		if (IsWebLink(e.LinkText))
			Process.Start(e.LinkText);
		base.OnLinkClicked(e);
	}

	private static bool IsWebLink(string text)
	{
		return Uri.TryCreate(text, UriKind.Absolute, out Uri uri)
			&& (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps || uri.Scheme == Uri.UriSchemeMailto);
	}
}
