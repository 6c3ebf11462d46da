/*
 * Shows the About dialog. The constructor builds the controls. The Load handler then reads the
 * executing assembly's file version info and applies the font named in the language strings. It
 * fills the labels, tab and button with localized text and writes the credits into the rich text
 * box. The font and language fields set early in Load must be in place before RTFCredits_Fill
 * runs, because it reuses them. Clicked links are passed to the shell, and a localized message is
 * shown if that fails.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Serialization;
using WipeFile.Properties;

namespace WipeFile {
  /// <summary>
  /// About Dialog
  /// </summary>
  public partial class formAbout : Form {
    private string priv_VersionString = "";
    private string priv_LanguageName = "";
    /// <summary>
    /// True when the shown language equals Lng.DefaultLanguageName; RTFCredits_Fill then uses
    /// built-in translator credits instead of the language strings.
    /// </summary>
    private bool priv_IsLanguageGerman = true;
    private string priv_FontName = "Segoe UI";
    private int priv_FontSize = 9;
    /// <summary>
    /// Constructor.
    /// </summary>
    public formAbout() {
      InitializeComponent();
    }

    private void formAbout_Load(object sender, EventArgs e) {
      FileInfo fInfo = new FileInfo(Assembly.GetExecutingAssembly().Location);
      priv_FVI = FileVersionInfo.GetVersionInfo(fInfo.FullName);
      // Convert.ToInt32 throws on text such as "9.5" or "abc", and the catch falls back to 9.
      try {
        priv_FontSize = Convert.ToInt32(Lng.Str("General.Font.Size", "9"));
      } catch {
        priv_FontSize = 9;
      }
      priv_FontName = Lng.Str("General.Font.Name", "Segoe UI");
      Font = new Font(priv_FontName, priv_FontSize);
      priv_VersionString = Application.ProductVersion;
      while (priv_VersionString.EndsWith(".0")) {
        priv_VersionString = priv_VersionString.Substring(0, priv_VersionString.Length - 2);
      }
      // An empty current language means the default language is active.
      priv_LanguageName = (Lng.CurrentLanguage == "" ? Lng.DefaultLanguageName : Lng.CurrentLanguage);
      priv_IsLanguageGerman = (priv_LanguageName == Lng.DefaultLanguageName);
      Text = Lng.Str("About.Form.Title", "Info über {0}", priv_FVI.ProductName);
      lblProductName.Font = new Font(lblProductName.Font, FontStyle.Bold);
      lblProductName.Text = priv_FVI.ProductName;
      lblProductDescription.Text = Lng.Str("About.Description", "{0}", priv_FVI.Comments);
      lblProductVersion.Text = Lng.Str("About.Version", "Version {0}", priv_VersionString);
      lblLicense.Font = new Font(lblLicense.Font, FontStyle.Bold);
      lblLicense.Text = "Freeware";
      // Right-aligns the license label 9 px from the panel edge, using the width AutoSize gives it
      // after its text and font are set.
      lblLicense.Left = pnlInfoTop.Width - lblLicense.Width - 9;
      lblCopyright.Text = priv_FVI.LegalCopyright;
      tabCredits.Text = Lng.Str("About.Credits", "Danksagung");
      rtfCredits.Dock = DockStyle.Fill;
      rtfCredits.Font = this.Font;
      RTFCredits_Fill();
      btnOk.Text = Lng.Str("General.Button.Ok", "Ok");
      // Places the button 9 px from the bottom-right corner of the client area after the font
      // change.
      btnOk.Top = (ClientSize.Height - btnOk.Height - 9);
      btnOk.Left = (ClientSize.Width - btnOk.Width - 9);
    }

    private void formAbout_KeyPress(object sender, KeyPressEventArgs e) {
      //ESC-key?
      if (e.KeyChar == ((char)27)) {
        Close();
      }
    }

    private void btnOk_Click(object sender, EventArgs e) {
      this.Close();
    }

    private void RTFCredits_Fill() {
      int[] TabStops = new int[] { 30, 50 };
      rtfCredits.SelectionTabs = TabStops;
      // Moves the caret to the end so each SelectedText assignment appends, formatted by the
      // Selection properties set just before it.
      rtfCredits.SelectionStart = rtfCredits.TextLength;
      string Contribution = "";
      string Translator = Lng.Str("Language.Translator.Name").Trim();
      string TranslatorEMail = Lng.Str("Language.Translator.EMail").Trim();
      string TranslatorWebSite = Lng.Str("Language.Translator.Website").Trim();
      if (priv_IsLanguageGerman) {
        Translator = "Hans Beispiel";
        TranslatorEMail = "info@beispiel.example";
        TranslatorWebSite = "https://www.beispiel.example/de/";
      }
      // The translation section is left out when no translator name is available.
      if (!string.IsNullOrEmpty(Translator)) {
        rtfCredits.SelectionIndent = 0;
        rtfCredits.SelectionFont = new Font(priv_FontName, priv_FontSize * 1.25f, FontStyle.Bold);
        rtfCredits.SelectionColor = Color.DimGray;
        rtfCredits.SelectedText = Lng.Str("About.Credits.Translation", "Übersetzung") + "\r\n";
        // Writes a line break in a small font as a short gap under the heading.
        rtfCredits.SelectionFont = new Font(priv_FontName, priv_FontSize * 0.4f);
        rtfCredits.SelectedText = "\r\n";
        rtfCredits.SelectionIndent = 15;
        rtfCredits.SelectionFont = new Font(priv_FontName, priv_FontSize, FontStyle.Bold);
        rtfCredits.SelectedText = priv_LanguageName + "\r\n";
        Contribution = Translator;
        if (TranslatorEMail.Contains("@")) {
          Contribution += " <mailto:" + TranslatorEMail + ">";
        }
        if (TranslatorWebSite.StartsWith("https://") || TranslatorWebSite.StartsWith("http://")) {
          Contribution += " (" + TranslatorWebSite + ")";
        }
        rtfCredits.SelectedText = Contribution + "\r\n";
        rtfCredits.SelectionFont = new Font(priv_FontName, priv_FontSize * 1.25f);
        rtfCredits.SelectedText = "\r\n";
      }
      // The icons section is written every time, after any translation section.
      rtfCredits.SelectionIndent = 0;
      rtfCredits.SelectionFont = new Font(priv_FontName, priv_FontSize * 1.25f, FontStyle.Bold);
      rtfCredits.SelectionColor = Color.DimGray;
      rtfCredits.SelectedText = Lng.Str("About.Credits.Icons", "Icons") + "\r\n";
      rtfCredits.SelectionFont = new Font(priv_FontName, priv_FontSize * 0.4f);
      rtfCredits.SelectedText = "\r\n";
      rtfCredits.SelectionIndent = 15;
      rtfCredits.SelectionFont = new Font(priv_FontName, priv_FontSize);
      rtfCredits.SelectedText = "Based on icons by:\r\n";
      rtfCredits.SelectionIndent = 30;
      rtfCredits.SelectedText = "FatCow Web Hosting (https://www.fatcow.com/free-icons)\r\n";
    }

    private void rtfCredits_LinkClicked(object sender, LinkClickedEventArgs e) {
      // UseShellExecute hands the link text to the system's registered handler; any failure is
      // caught, and the "mailto:" prefix picks which message is shown.
      try {
        Process p = new Process();
        p.StartInfo.FileName = e.LinkText;
        p.StartInfo.UseShellExecute = true;
        p.Start();
      } catch {
        if (e.LinkText.StartsWith("mailto:")) {
          MessageBox.Show(Lng.Str("General.Msg.Text.NoDefaultMailer", "Das Standard-Mailprogramm konnte nicht gefunden werden."), Lng.Str("General.Msg.Title.NoDefaultMailer", "Mailprogramm nicht gefunden"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
        } else {
          MessageBox.Show(Lng.Str("General.Msg.Text.NoDefaultBrowser", "Der Standard-Webbrowser konnte nicht gefunden wurde."), Lng.Str("General.Msg.Title.NoDefaultBrowser", "Webbrowser nicht gefunden"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
        }
      }
    }
  }
}
