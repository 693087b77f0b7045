/*
 * Settings dialog that edits the live AppSettings held by an AppSession. On load it snapshots the
 * settings, fills the controls from them and builds a preview of the phone prefix filter. Some
 * handlers write to Session.Cfg while the user edits, and OK writes the rest. On close with any
 * result other than OK, the snapshot is copied back so those live edits are undone. SdhInit keeps
 * the preview from being rebuilt while the controls are first filled.
 */
using Microsoft.Web.WebView2.WinForms;
using Obsalin;
using Mapster;
using Obsalin.Services.Plus;
using Sunny.UI;
using System;
using System.Linq;
using System.Windows.Forms;
using Z.ExtensionMethods;
using System.Collections.Generic;

namespace Obsalin
{
    public partial class FrmCylaFenSetting : UIEditForm
    {
        /// <summary>
        /// Session whose Cfg object this form reads and changes directly.
        /// </summary>
        private AppSession Session;
        /// <summary>
        /// False until Load has filled the controls, so the TextChanged and SelectedIndexChanged
        /// events raised by that first SetCfg do not rebuild the prefix preview.
        /// </summary>
        private bool SdhInit = false;
        /// <summary>
        /// Copy of Session.Cfg taken on Load, used to roll back the live edits when the dialog is
        /// not confirmed.
        /// </summary>
        private AppSettings SavedCfg;
        private System.ComponentModel.IContainer components = null;
        private Sunny.UI.UITabControl Tab1;
        private System.Windows.Forms.TabPage TabOptions;
        private System.Windows.Forms.TabPage TabFilters;
        private Sunny.UI.UITextBox FilterUrls;
        private Sunny.UI.UILabel LblFilterUrls;
        private Sunny.UI.UILabel LblSecond1;
        private Sunny.UI.UITextBox IntervalListMin;
        private Sunny.UI.UILabel LblIntervalList;
        private Sunny.UI.UILabel uiLabel11;
        private Sunny.UI.UITextBox IntervalListMax;
        private Sunny.UI.UILabel uiLabel7;
        private Sunny.UI.UITextBox IntervalNextPageMax;
        private Sunny.UI.UILabel LblSecond2;
        private Sunny.UI.UITextBox IntervalNextPageMin;
        private Sunny.UI.UILabel LblIntervalNextPage;
        private Sunny.UI.UILabel uiLabel1;
        private Sunny.UI.UITextBox IntervalDetailMax;
        private Sunny.UI.UILabel LblSecond3;
        private Sunny.UI.UITextBox IntervalDetailMin;
        private Sunny.UI.UILabel LblIntervalDetail;
        private Sunny.UI.UISymbolButton BtnReset;
        private Sunny.UI.UITextBox Password;
        private Sunny.UI.UILabel LblPassword;
        private Sunny.UI.UITextBox Username;
        private Sunny.UI.UILabel LblUsername;
        private Sunny.UI.UILabel LblLogin;
        private Sunny.UI.UILabel LblInterval;
        private Sunny.UI.UILabel LblOptions;
        private Sunny.UI.UICheckBox IsSaveOnlyHasPhone;
        private Sunny.UI.UILabel FilterPhoneInitialInfo;
        private Sunny.UI.UITextBox FilterPhoneInitial;
        private Sunny.UI.UILabel LblPhoneFormat;
        private Sunny.UI.UILabel LblFilterPhoneInitial;
        public Sunny.UI.UIComboBox PhoneFormat;

        /// <summary>
        /// Tab pages take the form's background colour so they blend with it. The form is added to
        /// App.TranslateForms, and the current texts are applied once here.
        /// </summary>
        public FrmCylaFenSetting(AppSession session) : base()
        {

            InitializeComponent();


            Session = session;

            TabOptions.BackColor = this.BackColor;
            TabFilters.BackColor = this.BackColor;

            App.TranslateForms.Add(this);
            TranslateForm();
        }

        /// <summary>
        /// Writes the chosen format into Session.Cfg at once. This also fires while SetCfg fills
        /// the combo, but the preview is rebuilt only after Load has finished.
        /// </summary>
        private void PhoneFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            Session.Cfg.PhoneFormat = PhoneFormat.Text;
            if (SdhInit) this.SetFilterPhoneInitial();

        }

        private void FrmCylaFenSetting_Load(object sender, EventArgs e)
        {
            // Mapster's Adapt<AppSettings>() builds a new object, so later edits to Session.Cfg do
            // not touch this snapshot.
            SavedCfg = Session.Cfg.Adapt<AppSettings>();
            SetCfg(Session.Cfg);
            SdhInit = true;
            this.SetFilterPhoneInitial();
        }

        private void FrmCylaFenSetting_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Adapt into the existing Session.Cfg copies the values back into the same instance,
            // so other holders of that object see the restored values.
            if (DialogResult != DialogResult.OK) SavedCfg.Adapt(Session.Cfg);
        }

        /// <summary>
        /// Only refills the controls. Session.Cfg picks up the defaults for format, checkbox and
        /// prefixes through their change handlers, and the other fields only when OK is pressed.
        /// </summary>
        private void BtnReset_Click(object sender, EventArgs e)
        {
            var defaults = new AppSettings();
            SetCfg(defaults);
        }

        private void IsSaveOnlyHasPhone_CheckedChanged(object sender, EventArgs e)
        {
            Session.Cfg.IsSaveOnlyHasPhone = IsSaveOnlyHasPhone.Checked;
        }

        /// <summary>
        /// step records how far the save got, so the logged message shows which stage threw. Fields
        /// assigned before a failure stay in Session.Cfg.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            int step = 0;
            try
            {
                step = 1;
                Session.Cfg.PhoneFormat = PhoneFormat.Text;
                Session.Cfg.FilterPhoneInitial = FilterPhoneInitial.Text;
                step = 2;
                // Blank interval boxes are set to "0", and the box shows it too, so
                // Convert.ToInt32 below gets a number instead of throwing on empty text.
                if (IntervalListMin.Text == "")
                {
                    IntervalListMin.Text = "0";
                }
                if (IntervalListMax.Text == "")
                {
                    IntervalListMax.Text = "0";
                }
                if (IntervalNextPageMin.Text == "")
                {
                    IntervalNextPageMin.Text = "0";
                }
                if (IntervalNextPageMax.Text == "")
                {
                    IntervalNextPageMax.Text = "0";
                }
                if (IntervalDetailMin.Text == "")
                {
                    IntervalDetailMin.Text = "0";
                }
                if (IntervalDetailMax.Text == "")
                {
                    IntervalDetailMax.Text = "0";
                }
                // Drops one trailing newline only. For example, "a\r\nb\r\n\r\n" becomes
                // "a\r\nb\r\n".
                if (StringHelper.Right(FilterUrls.Text, Environment.NewLine.Length) == Environment.NewLine)
                {
                    FilterUrls.Text = StringHelper.Left(FilterUrls.Text, FilterUrls.Text.Length - Environment.NewLine.Length);
                }
                step = 3;
                Session.Cfg.Username = Username.Text;
                // The password is kept in Session.Cfg only after passing through EncryptRSA.
                // SetCfg reverses this with DecryptRSA.
                Session.Cfg.Password = Password.Text.EncryptRSA("");
                Session.Cfg.IsSaveOnlyHasPhone = IsSaveOnlyHasPhone.Checked;
                // Convert.ToInt32 throws on non-numeric text. The catch below then logs the
                // exception, and this and the following fields keep their old values.
                Session.Cfg.IntervalListMin = System.Convert.ToInt32(IntervalListMin.Text);
                Session.Cfg.IntervalListMax = System.Convert.ToInt32(IntervalListMax.Text);
                Session.Cfg.IntervalNextPageMin = System.Convert.ToInt32(IntervalNextPageMin.Text);
                Session.Cfg.IntervalNextPageMax = System.Convert.ToInt32(IntervalNextPageMax.Text);
                Session.Cfg.IntervalDetailMin = System.Convert.ToInt32(IntervalDetailMin.Text);
                Session.Cfg.IntervalDetailMax = System.Convert.ToInt32(IntervalDetailMax.Text);
                Session.Cfg.FilterUrls = FilterUrls.Text;
                // Marks the session as changed after every field has been written.
                Session.LastUpdate = DateTime.Now;
            }
            catch (Exception ex)
            {
                App.Debug($"Exception at Next {step} : {ex.Message}", "btnOK_Click");
            }
        }

        private void FilterPhoneInitial_TextChanged(object sender, EventArgs e)
        {
            if (this.SdhInit)
            {
                this.SetFilterPhoneInitial();
            }
        }

        /// <summary>
        /// Fills the controls from cfg without touching Session.Cfg directly. Setting the combo,
        /// checkbox and prefix text raises their change handlers, which do write to Session.Cfg.
        /// </summary>
        public void SetCfg(AppSettings cfg)
        {
            Username.Text = cfg.Username;
            Password.Text = "";
            FilterPhoneInitial.Text = cfg.FilterPhoneInitial;
            // Selects the combo entry whose text matches the saved format exactly.
            PhoneFormat.SelectedIndex = PhoneFormat.FindStringExact(cfg.PhoneFormat);
            // The password box stays empty when no encrypted password is stored.
            if (!string.IsNullOrEmpty(cfg.Password))
            {
                Password.Text = cfg.Password.DecryptRSA("");
            }
            IsSaveOnlyHasPhone.Checked = cfg.IsSaveOnlyHasPhone;
            IntervalListMin.Text = cfg.IntervalListMin.ToString();
            IntervalListMax.Text = cfg.IntervalListMax.ToString();
            IntervalNextPageMin.Text = cfg.IntervalNextPageMin.ToString();
            IntervalNextPageMax.Text = cfg.IntervalNextPageMax.ToString();
            IntervalDetailMin.Text = cfg.IntervalDetailMin.ToString();
            IntervalDetailMax.Text = cfg.IntervalDetailMax.ToString();
            FilterUrls.Text = cfg.FilterUrls;
        }

        /// <summary>
        /// Label and tab texts come from the current TranslationTexts. The options text is reused
        /// for the window title, the tab and a label.
        /// </summary>
        public void TranslateForm()
        {
            var bc = BaseConfig<TranslationTexts>.Current;
            this.Text = bc.Options;
            TabOptions.Text = bc.Options;
            TabFilters.Text = bc.Filters;
            LblLogin.Text = bc.Login;
            LblUsername.Text = bc.Username;
            LblPassword.Text = bc.Password;
            LblOptions.Text = bc.Options;
            IsSaveOnlyHasPhone.Text = bc.IsSaveOnlyHasPhone;
            LblInterval.Text = bc.Interval;
            LblIntervalList.Text = bc.GetList;
            LblIntervalNextPage.Text = bc.NextPage;
            LblIntervalDetail.Text = bc.GetDetail;
            LblSecond1.Text = bc.Seconds;
            LblSecond2.Text = bc.Seconds;
            LblSecond3.Text = bc.Seconds;
            LblFilterUrls.Text = bc.FilterBlockedUrls;
            BtnReset.Text = bc.ResetDefault;
        }

        /// <summary>
        /// Strips tabs from the prefix box and saves the result to Session.Cfg. It then shows the
        /// prefixes joined to the part of the format between "&lt;" and "&gt;". For example, the
        /// format "&lt;+1&gt;…" with prefixes "13, 15" gives "+113&lt;br/&gt;+115&lt;br/&gt;",
        /// followed by the PhoneInitial text.
        /// </summary>
        public void SetFilterPhoneInitial()
        {
            var r = "";
            try
            {
                FilterPhoneInitial.Text = FilterPhoneInitial.Text.Replace("\t", "");
                Session.Cfg.FilterPhoneInitial = FilterPhoneInitial.Text;
                if (!string.IsNullOrEmpty(PhoneFormat.Text) && !string.IsNullOrEmpty(FilterPhoneInitial.Text))
                {
                    var prefixFormat = PhoneFormat.Text.GetBetween("<", ">");
                    if (!string.IsNullOrEmpty(FilterPhoneInitial.Text))
                    {
                        // The separator is exactly ", ", so "13,15" stays a single prefix.
                        var prefixes = FilterPhoneInitial.Text.Split(", ", StringSplitOptions.None);
                        var formattedPrefixes = new List<string>();
                        foreach (var pref in prefixes)
                        {
                            formattedPrefixes.Add(prefixFormat + pref + "<br/>");
                        }
                        r = String.Join("", formattedPrefixes);
                    }
                }
            }catch(Exception ex)
            {
                // On an exception r stays empty, and the label shows only the translated
                // PhoneInitial text.
                App.Debug("Exception:"+ex.Message, "UpdatePhoneFormat");
            }
            FilterPhoneInitialInfo.Text = r + BaseConfig<TranslationTexts>.Current.PhoneInitial;
        }

        /// <summary>
        /// Disposes the designer container when called from Dispose() rather than a finalizer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
