/*
 * Runs the settings form in process against the current user's registry and checks what it shows,
 * what it stores, how it prompts and how its browse buttons behave. The constructor clears the
 * add-in's values under the host key before each test. Setting GadgetProperties properties seeds
 * stored values, and a new GadgetProperties reads them back. Saved reads raw registry strings, and
 * ClickAnswering drives the modal dialogs that a click opens.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace RunVistaGadget25.Tests
{
    public class GadgetSettingsTests : IDisposable
    {
        private const string HostKey = "SOFTWARE\\Microsoft\\VisualStudio\\9.0";
        /// <summary>
        /// Every value the form may write; clearing them all keeps one test's saved settings from
        /// leaking into the next.
        /// </summary>
        private static readonly string[] Values = { "GadgetOutputPath", "ArchivatorPath", "SigntoolPath",
            "PfxFilePath", "PfxPassword", "AllowedExtensionsForGadget", "ShortcutForRunGadget", "IsBuildSignedGadget" };
        /// <summary>
        /// The extensions the form shows, and the settings report, when none are stored.
        /// </summary>
        private const string DefaultExtensions = "*.html;*.js;*.vbs;*.xml;*.jpg;*.png;*.css;*.gif";

        /// <summary>
        /// xUnit creates a new instance of the class for each test, so each test gets its own form,
        /// released in Dispose.
        /// </summary>
        private readonly GadgetSettings form = new GadgetSettings();

        public GadgetSettingsTests()
        {
            // The host, Visual Studio 2008, holds this key; each test starts with none of the add-in's values in it.
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(HostKey))
            {
                foreach (string name in Values)
                {
                    // Passing false lets a value that is already missing be skipped without an
                    // exception.
                    key.DeleteValue(name, false);
                }
            }
        }

        public void Dispose()
        {
            form.Dispose();
        }

        private T Find<T>(string name) where T : Control
        {
            // Searches nested containers too; Single throws when the name is missing or appears
            // twice, so a renamed control fails the test at once.
            return (T)form.Controls.Find(name, true).Single();
        }

        private string Saved(string name)
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(HostKey))
            {
                // Gives null for an absent value, which several tests assert; the cast expects
                // every value to be stored as a string.
                return (string)key.GetValue(name);
            }
        }

        // Clicks a button of the modal dialog that the click opens, after typing fileName into it if given;
        // a dialog still open after that is closed, so that the test fails instead of hanging.
        private void ClickAnswering(string button, string answer, string fileName = null)
        {
            bool answered = false;
            // A Windows Forms timer ticks on the UI thread, and the modal dialog's message loop
            // keeps dispatching those ticks while PerformClick below is still blocked.
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += delegate
            {
                // Any visible form other than the settings form is treated as the dialog to
                // answer.
                Form[] dialogs = Application.OpenForms.Cast<Form>().Where(f => f != form && f.Visible).ToArray();
                if (dialogs.Length == 0)
                {
                    return;
                }
                // A later tick that still finds open dialogs closes them newest first, so a test
                // fails instead of hanging.
                if (answered)
                {
                    Array.ForEach(dialogs.Reverse().ToArray(), d => d.Close());
                    return;
                }
                answered = true;
                Form dialog = dialogs[0];
                if (fileName != null)
                {
                    // The first editable drop-down combo box receives the typed name.
                    AllControls(dialog).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = fileName;
                }
                // Matched by visible caption, so answer must be exact text such as OK, Open or
                // Cancel; First throws when no button matches.
                AllControls(dialog).OfType<Button>().First(b => b.Text == answer).PerformClick();
            };
            timer.Start();
            Find<Button>(button).PerformClick();
            // Runs only after the dialog has closed and the click has returned, stopping further
            // ticks.
            timer.Dispose();
        }

        private static Control[] AllControls(Control parent)
        {
            // Flattens the control tree depth first, with each parent listed before its children.
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(AllControls(c))).ToArray();
        }

        [Fact]
        public void OpeningWithNothingSavedShowsDefaults()
        {
            form.Show();

            Assert.Equal("ctrl+r, ctrl+r", Find<TextBox>("txtShortcutForRunGadget").Text);
            Assert.Equal(DefaultExtensions, Find<TextBox>("txtAllowedFileExtension").Text);
            Assert.Equal("", Find<TextBox>("txtCabarcPath").Text);
            Assert.Equal("", Find<TextBox>("txtPrivateKeyPassword").Text);
            Assert.False(Find<CheckBox>("chkIsBuildSignedGadget").Checked);
            // The signing panel starts disabled because the signed-build box is unchecked.
            Assert.False(Find<Panel>("pnlSignedGadgetBuildOptions").Enabled);
        }

        [Fact]
        public void OpeningFillsFieldsFromSavedSettings()
        {
            // Setting the properties stores them; the object itself is then discarded.
            new GadgetProperties
            {
                GadgetOutputPath = "/out/my.gadget", ArchivatorPath = "/bin/cabarc.exe", SigntoolPath = "/bin/signtool.exe",
                PfxFilePath = "/keys/my.pfx", PfxPassword = "secret", AllowedExtensionsForGadget = "*.html",
                ShortcutForRunGadget = "ctrl+g", IsBuildSignedGadget = true
            };

            form.Show();

            Assert.Equal("/out/my.gadget", Find<TextBox>("txtOutputGadgetPath").Text);
            Assert.Equal("/bin/cabarc.exe", Find<TextBox>("txtCabarcPath").Text);
            Assert.Equal("/bin/signtool.exe", Find<TextBox>("txtSigntoolPath").Text);
            Assert.Equal("/keys/my.pfx", Find<TextBox>("txtPfxFilePath").Text);
            Assert.Equal("secret", Find<TextBox>("txtPrivateKeyPassword").Text);
            Assert.Equal("*.html", Find<TextBox>("txtAllowedFileExtension").Text);
            Assert.Equal("ctrl+g", Find<TextBox>("txtShortcutForRunGadget").Text);
            // A stored signed-build flag of true must come back with the signing panel enabled.
            Assert.True(Find<Panel>("pnlSignedGadgetBuildOptions").Enabled);
        }

        [Fact]
        public void SaveWritesAllFieldsOfASignedBuildAndCloses()
        {
            form.Show();
            Find<TextBox>("txtOutputGadgetPath").Text = "/out/my.gadget";
            Find<TextBox>("txtCabarcPath").Text = "/bin/cabarc.exe";
            Find<CheckBox>("chkIsBuildSignedGadget").Checked = true;
            Find<TextBox>("txtSigntoolPath").Text = "/bin/signtool.exe";
            Find<TextBox>("txtPfxFilePath").Text = "/keys/my.pfx";
            Find<TextBox>("txtPrivateKeyPassword").Text = "secret";
            Find<TextBox>("txtAllowedFileExtension").Text = "*.html;*.js";

            Find<Button>("btnSaveGadgetSettings").PerformClick();

            // Save must close and dispose the form.
            Assert.True(form.IsDisposed);
            GadgetProperties saved = new GadgetProperties();
            Assert.Equal("/out/my.gadget", saved.GadgetOutputPath);
            Assert.Equal("/bin/cabarc.exe", saved.ArchivatorPath);
            Assert.True(saved.IsBuildSignedGadget);
            Assert.Equal("/bin/signtool.exe", saved.SigntoolPath);
            Assert.Equal("/keys/my.pfx", saved.PfxFilePath);
            Assert.Equal("secret", saved.PfxPassword);
            // The raw registry string must not contain the password text, while GadgetProperties
            // still returns "secret", so the value is stored in another form and turned back on
            // reading.
            Assert.DoesNotContain("secret", Saved("PfxPassword"));
            Assert.Equal("*.html;*.js", saved.AllowedExtensionsForGadget);
        }

        [Fact]
        public void SaveOfAnUnsignedBuildSkipsSigningFieldsAndStoresEmptyFieldsAsZero()
        {
            form.Show();
            Find<TextBox>("txtSigntoolPath").Text = "/bin/signtool.exe";
            Find<TextBox>("txtPrivateKeyPassword").Text = "secret";
            Find<TextBox>("txtAllowedFileExtension").Text = "";

            Find<Button>("btnSaveGadgetSettings").PerformClick();

            // With the box unchecked, the signing fields typed above are not written. Empty fields
            // are stored as "0", which GadgetProperties reads back as an empty string, or as the
            // default extensions for the extension list.
            Assert.Equal("0", Saved("IsBuildSignedGadget"));
            Assert.Equal("0", Saved("GadgetOutputPath"));
            Assert.Null(Saved("SigntoolPath"));
            Assert.Null(Saved("PfxPassword"));
            GadgetProperties saved = new GadgetProperties();
            Assert.Equal("", saved.GadgetOutputPath);
            Assert.Equal(DefaultExtensions, saved.AllowedExtensionsForGadget);
        }

        [Theory]
        [InlineData("OK", "ctrl+g, ctrl+g")]
        [InlineData("Cancel", "ctrl+q")]
        public void SavingAChangedShortcutAsksWhetherToRewriteIt(string answer, string expected)
        {
            // A stored shortcut that differs from the one typed is what makes saving ask.
            new GadgetProperties().ShortcutForRunGadget = "ctrl+q";
            form.Show();
            Find<TextBox>("txtShortcutForRunGadget").Text = "ctrl+g, ctrl+g";

            ClickAnswering("btnSaveGadgetSettings", answer);

            // OK stores the typed shortcut, and Cancel keeps "ctrl+q".
            Assert.Equal(expected, new GadgetProperties().ShortcutForRunGadget);
        }

        [Fact]
        public void CancelClosesAndSavesNothing()
        {
            form.Show();
            Find<TextBox>("txtCabarcPath").Text = "/bin/cabarc.exe";

            Find<Button>("btnCancelSaveGadgetSettings").PerformClick();

            Assert.True(form.IsDisposed);
            // Cancel closes the form without writing the typed path.
            Assert.Null(Saved("ArchivatorPath"));
        }

        [Fact]
        public void SignedCheckboxEnablesTheSigningPanel()
        {
            form.Show();
            CheckBox signed = Find<CheckBox>("chkIsBuildSignedGadget");

            signed.Checked = true;
            Assert.True(Find<Panel>("pnlSignedGadgetBuildOptions").Enabled);
            signed.Checked = false;
            Assert.False(Find<Panel>("pnlSignedGadgetBuildOptions").Enabled);
        }

        [Fact]
        public void BrowseButtonsFillTheirFieldsWithTheChosenPath()
        {
            // A unique temp folder keeps runs apart, and the finally block deletes it.
            string folder = Path.Combine(Path.GetTempPath(), "gadget-browse-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string cabarc = Path.Combine(folder, "cabarc.exe");
            File.WriteAllText(cabarc, "");
            try
            {
                form.Show();
                TextBox output = Find<TextBox>("txtOutputGadgetPath");
                output.Text = Path.Combine(folder, "old.gadget");
                // old.gadget does not exist, so the browser starts in folder; OK joins that folder
                // with the form's file name, which the test expects to be newgadget.gadget.
                ClickAnswering("btnDefineOuputGadgetPath", "OK");
                Assert.Equal(Path.Combine(folder, "newgadget.gadget"), output.Text);

                TextBox cabarcPath = Find<TextBox>("txtCabarcPath");
                cabarcPath.Text = Path.Combine(folder, "old.exe");
                // old.exe does not exist, so the file dialog opens in folder, and typing
                // cabarc.exe then clicking Open yields the full path of the file created above.
                ClickAnswering("btnDefineCabarcPath", "Open", "cabarc.exe");
                Assert.Equal(cabarc, cabarcPath.Text);

                // A cancelled dialog must leave the previously chosen path in place.
                ClickAnswering("btnDefineCabarcPath", "Cancel");
                Assert.Equal(cabarc, cabarcPath.Text);
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }
    }
}
