using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Windows.Forms;
using A;
using Xunit;

namespace JustSyncArmA.Tests
{
    // Install / update the selected addons, pause, delete obsolete files, ACE profile name.
    public class InstallTests
    {
        private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

        // Start-up with game and TeamSpeak paths, then "Verbinden" until the rows are loaded.
        private static App Connected(SampleServer server, User user)
        {
            user.Choose(server, user.Game, user.TeamSpeak);
            var app = new App(user);
            Assert.True(app.StartedUp());
            app.Click("Connect_Click");
            var connect = app.Field<Control>("connectButton");
            Assert.True(App.WaitFor(() => app.Sync.Items.Count == 4 && connect.Text == app.Sync.Texts[79]));
            return app;
        }

        // "Aktualisierung starten" until the final message.
        private static string Install(App app)
        {
            int before;
            lock (app.Messages) before = app.Messages.Count;
            app.Click("Install_Click");
            bool done = App.WaitFor(() => { lock (app.Messages) return app.Messages.Count > before; }, 90);
            Assert.True(done, "no final message");
            Finished(app);
            lock (app.Messages) return app.Messages.Last();
        }

        // InstallAddons re-enables the window after the final message: wait for its last step (the rows' check boxes),
        // so that the window is not closed under it.
        private static void Finished(App app)
        {
            Assert.True(App.WaitFor(() => app.Sync.Items.Where(item => !item.IsRequired).All(item => item.CheckBox.Enabled), 30));
        }

        // Answers the ACE profile dialog with a name typed into its text box.
        private static bool AnswerAce(Form form, string name)
        {
            if (!(form is AceProfileDialog))
            {
                return false;
            }
            ((TextBox)typeof(AceProfileDialog).GetField("nameTextBox", Private).GetValue(form)).Text = name;
            typeof(AceProfileDialog).GetMethod("okButton_Click", Private).Invoke(form, new object[] { form, EventArgs.Empty });
            return true;
        }

        // Text of one of Mono's message boxes (as the harness reads it).
        private static string MessageText(Form form) =>
            form.GetType().Name != "MessageBoxForm" ? null : form.GetType().GetFields(Private)
                .Where(f => f.FieldType == typeof(string)).Select(f => (string)f.GetValue(form)).FirstOrDefault(t => t != null && t != form.Text);

        private static string Md5(string path)
        {
            using (var md5 = MD5.Create())
            using (var stream = File.OpenRead(path))
            {
                return BitConverter.ToString(md5.ComputeHash(stream)).Replace("-", string.Empty);
            }
        }

        // The preselected "ace" and the TeamSpeak addon (plug-in package) are installed; "ace" is downloaded (the big file as .j7z and unpacked), jsa_version.txt and
        // the update cache are written, the ACE name is set; a second run reports "already current".
        [Fact]
        public void InstallWritesTheSelectedAddons()
        {
            using (var server = new SampleServer())
            {
                var user = new User();
                using (var app = Connected(server, user))
                {
                    app.Answer = form => AnswerAce(form, "Max Mustermann");
                    var radio = app.Sync.Items[3];
                    app.Do(() => radio.CheckBox.Checked = true);
                    Assert.True(radio.IsSelected && radio.IsPackage);
                    Assert.Equal(app.Sync.Texts[38], Install(app));
                    string ace = Path.Combine(user.Game, "@ace");
                    foreach (string file in new[] { "mod.cpp", "addons/ace_main.pbo", "addons/ace_common.pbo", "addons/ace_big.pbo", "keys/ace.bikey" })
                    {
                        Assert.True(File.Exists(Path.Combine(ace, file)), file);
                    }
                    Assert.Equal(Md5(Path.Combine(server.Root, "generated/addon_ace/@ace/addons/ace_big.pbo")), Md5(Path.Combine(ace, "addons/ace_big.pbo")));
                    Assert.Equal("3.12.6", File.ReadAllText(Path.Combine(ace, "jsa_version.txt")));
                    Assert.Contains("ACE_IDENTITY Max Mustermann", File.ReadAllText(Path.Combine(user.Game, "userconfig/ace/ace_clientside_config.hpp")));
                    Assert.NotEmpty(Directory.GetFiles(Path.Combine(user.AppData, "UpdateCache"), "*.txt"));
                    Assert.True(File.Exists(Path.Combine(user.Game, "@task_force_radio/addons/task_force_radio.pbo")));
                    Assert.Single(Directory.GetFiles(Path.Combine(user.TeamSpeak, "plugins"), "task_force_radio_win*.dll"));

                    // The hpp changed by the ACE name (and by the user): "No" to the userconfig question (text 73) keeps it;
                    // the name chosen again replaces the one it holds.
                    string hpp = Path.Combine(user.Game, "userconfig/ace/ace_clientside_config.hpp");
                    File.AppendAllText(hpp, "\n// kept");
                    string question = string.Format(app.Sync.Texts[73], "ace");
                    bool asked = false;
                    app.Answer = form =>
                    {
                        if (MessageText(form) != question)
                        {
                            return AnswerAce(form, "Erika");
                        }
                        asked = true;
                        form.DialogResult = DialogResult.No;
                        return true;
                    };
                    Assert.Equal(app.Sync.Texts[35], Install(app));
                    Assert.True(asked);
                    Assert.Contains("ACE_IDENTITY Erika\n", File.ReadAllText(hpp));
                    Assert.EndsWith("\n// kept", File.ReadAllText(hpp));
                }
            }
        }

        // A file of an earlier update that the server no longer lists (in the update cache, in a folder the
        // server does not list) is offered in the obsolete-files dialog, on the main window's thread, below its mod folder; "Alle selektieren"
        // + delete removes it and its empty folder.
        [Fact]
        public void ObsoleteFilesAreOfferedAndDeleted()
        {
            using (var server = new SampleServer())
            {
                var user = new User();
                string old = Path.Combine(user.Game, "@ace", "optionals", "ace_old.pbo");
                Directory.CreateDirectory(Path.GetDirectoryName(old));
                File.WriteAllText(old, "old");
                // the cache of server "sample.conf" id 1: UpdateCache\MD5("sample.conf" + 1).txt, lines path|size|fingerprint|md5|
                string cache = Path.Combine(user.AppData, "UpdateCache", "242aebe603bcaa6f28aa7c7da04568a3.txt");
                Directory.CreateDirectory(Path.GetDirectoryName(cache));
                File.WriteAllText(cache, user.Game + "\\@ace\\optionals\\ace_old.pbo|3|x|y|\r\n");
                using (var app = Connected(server, user))
                {
                    bool offered = false;
                    bool onMainThread = false;
                    string top = null;
                    app.Answer = form =>
                    {
                        if (form is ObsoleteFilesDialog && !offered && ((Control)typeof(ObsoleteFilesDialog).GetField("deleteButton", Private).GetValue(form)).Enabled)
                        {
                            offered = true;
                            onMainThread = !app.Window.InvokeRequired;
                            top = ((TreeView)typeof(ObsoleteFilesDialog).GetField("addonFileView", Private).GetValue(form)).Nodes[0].Text;
                            typeof(ObsoleteFilesDialog).GetMethod("SelectAllButton_Click", Private).Invoke(form, new object[] { form, EventArgs.Empty });
                            typeof(ObsoleteFilesDialog).GetMethod("DeleteButton_Click", Private).Invoke(form, new object[] { form, EventArgs.Empty });
                        }
                        return form is ObsoleteFilesDialog || AnswerAce(form, "Max");
                    };
                    Assert.Equal(app.Sync.Texts[38], Install(app));
                    Assert.True(offered);
                    Assert.True(onMainThread);
                    Assert.Equal("@ace", top);
                    Assert.False(File.Exists(old));
                    Assert.False(Directory.Exists(Path.GetDirectoryName(old)));
                    Assert.DoesNotContain("ace_old.pbo", File.ReadAllText(cache));
                }
            }
        }

        // "Pause" while the files are fetched holds the update (text 23, then "Weiter" once the running downloads
        // are done, no final message); "Weiter" lets it finish.
        [Fact]
        public void PauseHoldsTheUpdateUntilResumed()
        {
            using (var server = new SampleServer())
            {
                var user = new User();
                using (var app = Connected(server, user))
                {
                    app.Answer = form => AnswerAce(form, "Max");
                    var button = app.Field<Control>("installButton");
                    app.Click("Install_Click");
                    var watch = System.Diagnostics.Stopwatch.StartNew();
                    while (button.Text != app.Sync.Texts[55] && watch.Elapsed.TotalSeconds < 30)
                    {
                        System.Threading.Thread.Sleep(5);
                    }
                    app.Click("Install_Click");
                    Assert.True(App.WaitFor(() => app.Sync.Paused && button.Text == app.Sync.Texts[56] && button.Enabled, 20));
                    Assert.Empty(app.Messages);
                    app.Click("Install_Click");
                    Assert.True(App.WaitFor(() => { lock (app.Messages) return app.Messages.Count > 0; }, 60));
                    Finished(app);
                    Assert.False(app.Sync.Paused);
                    Assert.Equal(app.Sync.Texts[38], app.Messages.Single());
                }
            }
        }
    }
}
