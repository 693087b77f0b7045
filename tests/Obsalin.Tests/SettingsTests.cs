/*
 * Tests that drive the settings dialog over an AppSession. Each test builds a session around an
 * AppSettings, shows the form, and edits its controls by field name through Ui.Get. It then checks
 * what the session's Cfg holds. Pressing OK writes the controls back into Cfg, Cancel leaves Cfg
 * unchanged, and the phone-initial preview label follows edits as they are made.
 */
using System;
using System.Windows.Forms;
using Sunny.UI;
using Xunit;
using Z.ExtensionMethods;

namespace Obsalin.Tests
{
    public class SettingsTests
    {
        [Fact]
        public void DialogShowsResetsAndSavesTheSessionSettings()
        {
            // The password is stored encrypted, so the dialog has to decrypt it before the
            // Password box can show "secret".
            var session = new AppSession("t", "t", new AppSettings { Username = "anna", Password = "secret".EncryptRSA(""), IntervalDetailMax = 9 });
            using (var form = new FrmCylaFenSetting(session))
            {
                form.Show();
                Assert.Equal("anna", Ui.Get<UITextBox>(form, "Username").Text);
                Assert.Equal("secret", Ui.Get<UITextBox>(form, "Password").Text);
                Assert.Equal("9", Ui.Get<UITextBox>(form, "IntervalDetailMax").Text);

                // Reset puts every field back to its default: an empty username and an
                // IntervalDetailMax of 5.
                Ui.Get<UISymbolButton>(form, "BtnReset").PerformClick();
                Assert.Equal("", Ui.Get<UITextBox>(form, "Username").Text);
                Assert.Equal("5", Ui.Get<UITextBox>(form, "IntervalDetailMax").Text);

                Ui.Get<UITextBox>(form, "Username").Text = "bob";
                Ui.Get<UITextBox>(form, "Password").Text = "pw2";
                // An emptied interval box is saved as 0, as the assertions below show.
                Ui.Get<UITextBox>(form, "IntervalListMin").Text = "";
                Ui.Get<UITextBox>(form, "IntervalDetailMax").Text = "3";
                // PhoneFormat is reached directly as a field, and its item at index 1 is saved as
                // the text "National <0>".
                form.PhoneFormat.SelectedIndex = 1;
                Ui.Get<UITextBox>(form, "FilterPhoneInitial").Text = "6, 7";
                Ui.Get<UICheckBox>(form, "IsSaveOnlyHasPhone").Checked = true;
                // The trailing newline is trimmed on save, so Cfg ends with "b.com".
                Ui.Get<UITextBox>(form, "FilterUrls").Text = "a.com" + Environment.NewLine + "b.com" + Environment.NewLine;
                Ui.Get<UISymbolButton>(form, "btnOK").PerformClick();

                Assert.Equal(DialogResult.OK, form.DialogResult);
                var cfg = session.Cfg;
                Assert.Equal("bob", cfg.Username);
                // The saved password is encrypted again, so it differs from the typed text and
                // only matches once decrypted.
                Assert.NotEqual("pw2", cfg.Password);
                Assert.Equal("pw2", cfg.Password.DecryptRSA(""));
                Assert.Equal(0, cfg.IntervalListMin);
                Assert.Equal(3, cfg.IntervalDetailMax);
                Assert.Equal("National <0>", cfg.PhoneFormat);
                Assert.Equal("6, 7", cfg.FilterPhoneInitial);
                Assert.True(cfg.IsSaveOnlyHasPhone);
                Assert.Equal("a.com" + Environment.NewLine + "b.com", cfg.FilterUrls);
            }
        }

        [Fact]
        public void CancelLeavesTheSessionSettingsAsTheyWere()
        {
            var session = new AppSession("t", "t", new AppSettings { PhoneFormat = "National <0>", FilterPhoneInitial = "6" });
            using (var form = new FrmCylaFenSetting(session))
            {
                form.Show();
                form.PhoneFormat.SelectedIndex = 2;
                Ui.Get<UITextBox>(form, "FilterPhoneInitial").Text = "7";
                Ui.Get<UICheckBox>(form, "IsSaveOnlyHasPhone").Checked = true;
                Ui.Get<UISymbolButton>(form, "btnCancel").PerformClick();
                form.Close();

                // The three settings are compared as one array, so a single assertion shows that
                // none of the Cancel edits reached Cfg.
                Assert.Equal(new object[] { "National <0>", "6", false }, new object[] { session.Cfg.PhoneFormat, session.Cfg.FilterPhoneInitial, session.Cfg.IsSaveOnlyHasPhone });
            }
        }

        [Fact]
        public void PreviewShowsEachInitialAfterTheFormatPrefix()
        {
            using (var form = new FrmCylaFenSetting(new AppSession("t", "t", new AppSettings())))
            {
                form.Show();
                // The format is chosen by its exact text, so the test still works if the list
                // order changes.
                form.PhoneFormat.SelectedIndex = form.PhoneFormat.FindStringExact("International <+33>");
                Ui.Get<UITextBox>(form, "FilterPhoneInitial").Text = "6, 7";
                // The prefix "+33" is joined to each initial from "6, 7", giving "+336" and
                // "+337", each followed by a break tag.
                Assert.StartsWith("+336<br/>+337<br/>", Ui.Get<UILabel>(form, "FilterPhoneInitialInfo").Text);
            }
        }
    }
}
