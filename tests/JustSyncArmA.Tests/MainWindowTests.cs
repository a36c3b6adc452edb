using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using A;
using MetroFramework.Controls;
using Xunit;

namespace JustSyncArmA.Tests
{
    // Steps shared by the main-window and game-start tests.
    internal static class Steps
    {
        // Mono shows a FolderBrowserDialog as a form (CommonDialog+DialogForm) whose owner is the dialog:
        // the folder is chosen and the dialog confirmed as a user would with the tree and "OK".
        internal static bool AnswerFolder(Form form, string path)
        {
            FieldInfo owner = typeof(CommonDialog).GetNestedType("DialogForm", BindingFlags.NonPublic)?.GetField("owner", BindingFlags.NonPublic | BindingFlags.Instance);
            if (owner == null || owner.DeclaringType != form.GetType() || !(owner.GetValue(form) is FolderBrowserDialog dialog))
            {
                return false;
            }
            dialog.SelectedPath = path;
            form.DialogResult = DialogResult.OK;
            return true;
        }

        internal static T Field<T>(object owner, string name) =>
            (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).GetValue(owner);

        // Raises a handler of a form on its UI thread later (a handler that opens a modal dialog must not block the watcher).
        internal static void Raise(Form form, string handler) =>
            form.BeginInvoke(new Action(() => form.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { form, EventArgs.Empty })));

        internal static string Profile(User user) => File.ReadAllText(Path.Combine(user.AppData, "Userprofile", "Userprofile.conf"));

        // Start-up, then "Verbinden" until the button reads "Spiel starten".
        internal static App Connected(User user) => Connect(Start(user));

        internal static App Connect(App app)
        {
            app.Click("Connect_Click");
            var connect = app.Field<MetroButton>("connectButton");
            // LoadAddons ends by enabling "Spiel starten" and the shortcut button; a thread still invoking on a
            // window that the test has closed would end the whole test run.
            Assert.True(App.WaitFor(() => connect.Text == app.Sync.Texts[79] && connect.Enabled, 60));
            Thread.Sleep(1000);
            return app;
        }

        // Start-up through JC_Shown.
        internal static App Start(User user)
        {
            var app = new App(user);
            Assert.True(app.StartedUp());
            return app;
        }

        internal static Addon Addon(App app, string serverFolder) => app.Sync.Items.First(b => b.ServerFolder == serverFolder);
    }

    public class MainWindowTests
    {
        // "Durchsuchen" for the game folder keeps a folder with the game files in the profile; the next start takes it.
        [Fact]
        public void GameFolderIsSavedAndRestored()
        {
            using (var server = new SampleServer())
            {
                var user = new User();
                user.Choose(server, null, user.TeamSpeak);
                using (var app = Steps.Start(user))
                {
                    Assert.Equal(string.Empty, app.Sync.GameDirectory);
                    app.Answer = form => Steps.AnswerFolder(form, user.Game);
                    app.Click("GameSearch_Click");
                    Assert.True(App.WaitFor(() => app.Field<TextBox>("gamePathText").Text == user.Game, 20));
                    Assert.Equal(user.Game, app.Sync.GameDirectory);
                    Assert.True(app.Field<MetroButton>("connectButton").Enabled);
                    Assert.Contains("SelectedGamePath~" + user.Game + "|", Steps.Profile(user));
                }
                using (var app = Steps.Start(user))
                {
                    Assert.Equal(user.Game, app.Sync.GameDirectory);
                    Assert.Equal(user.Game, app.Field<TextBox>("gamePathText").Text);
                }
            }
        }

        // A folder without arma3.exe leaves "Verbinden" and the shortcut disabled.
        [Fact]
        public void GameFolderWithoutTheGameIsRefused()
        {
            using (var server = new SampleServer())
            {
                var user = new User();
                user.Choose(server, user.Game, user.TeamSpeak);
                using (var app = Steps.Start(user))
                {
                    Assert.True(app.Field<MetroButton>("connectButton").Enabled);
                    app.Answer = form => Steps.AnswerFolder(form, user.TeamSpeak);
                    app.Click("GameSearch_Click");
                    Assert.True(App.WaitFor(() => app.Field<TextBox>("gamePathText").Text == user.TeamSpeak, 20));
                    Assert.False(app.Field<MetroButton>("connectButton").Enabled);
                    Assert.False(app.Field<MetroButton>("createShortcutButton").Enabled);
                }
            }
        }

        // "Durchsuchen" for TeamSpeak keeps a folder with ts3client in the profile.
        [Fact]
        public void TeamSpeakFolderIsSaved()
        {
            using (var server = new SampleServer())
            {
                var user = new User();
                user.Choose(server, user.Game, null);
                using (var app = Steps.Start(user))
                {
                    app.Answer = form => Steps.AnswerFolder(form, user.TeamSpeak);
                    app.Click("ComSearch_Click");
                    Assert.True(App.WaitFor(() => app.Sync.ComPath == user.TeamSpeak, 20));
                    Assert.True(app.Field<bool>("comPathSet"));
                    Assert.Contains("SelectedComPath~" + user.TeamSpeak + "|", Steps.Profile(user));
                }
            }
        }

        // A folder without ts3client gives text 19 and the balloon tip (text 20) at the path box.
        [Fact]
        public void TeamSpeakFolderWithoutTheClientIsRefused()
        {
            using (var server = new SampleServer())
            {
                var user = new User();
                user.Choose(server, user.Game, null);
                using (var app = Steps.Start(user))
                {
                    app.Answer = form => Steps.AnswerFolder(form, user.Game);
                    app.Click("ComSearch_Click");
                    string refused = string.Format(app.Sync.Texts[19], "Teamspeak 3");
                    Assert.True(App.WaitFor(() => app.Messages.Contains(refused), 20));
                    Assert.True(App.WaitFor(() => app.Field<ToolTip>("toolTip") != null, 20));
                    var tip = app.Field<ToolTip>("toolTip");
                    var box = app.Field<TextBox>("comPathText");
                    app.Do(() => tip.Hide(box));
                    Assert.Equal(string.Empty, box.Text);
                    Assert.False(app.Field<bool>("comPathSet"));
                    Assert.Equal(string.Format(app.Sync.Texts[20], "Teamspeak 3"), tip.ToolTipTitle);
                    Assert.DoesNotContain("SelectedComPath~" + user.Game, Steps.Profile(user));
                }
            }
        }

        // "Verbinden" loads one row per addon with its files and folders; the button then reads "Spiel starten".
        [Fact]
        public void ConnectLoadsTheAddons()
        {
            using (var server = new SampleServer())
            {
                var user = new User();
                user.Choose(server, user.Game, user.TeamSpeak);
                using (var app = Steps.Connected(user))
                {
                    Assert.Equal(new[] { "addon_ace", "addon_maps_a", "addon_maps_b", "addon_tfar" }, app.Sync.Items.Select(b => b.ServerFolder));
                    Addon ace = Steps.Addon(app, "addon_ace");
                    Assert.Equal("ace", ace.NameLabel.Text);
                    Assert.Equal("3.12.6", ace.VersionLabel.Text);
                    Assert.Equal(6, ace.Files.Count);
                    Assert.Equal(new[] { "@ace" }, ace.ModFolders.Select(m => m.GetModName()));
                    Assert.True(Steps.Addon(app, "addon_tfar").IsPackage);
                    Assert.Empty(app.Messages);
                }
            }
        }

        // Runs p7zip's 7za in the given folder.
        private static void SevenZip(string folder, string arguments)
        {
            var run = Process.Start(new ProcessStartInfo("7za", arguments) { UseShellExecute = false, WorkingDirectory = folder, RedirectStandardOutput = true });
            run.StandardOutput.ReadToEnd();
            run.WaitForExit();
        }

        // A checksum list with CRLF line ends and a final line end is read as with LF (the TeamSpeak package
        // is found, the hashes have 32 characters); an addon whose list is missing is reported (text 54) and loads no files.
        [Fact]
        public void ConnectReadsCrlfChecksumListsAndReportsAMissingOne()
        {
            using (var server = new SampleServer())
            {
                foreach (string folder in new[] { "addon_ace", "addon_tfar" })
                {
                    string www = server.Www(Path.Combine("jsa", folder));
                    SevenZip(www, "x -y MD5.7z");
                    File.WriteAllText(Path.Combine(www, "MD5.txt"), File.ReadAllText(Path.Combine(www, "MD5.txt")).Replace("\n", "\r\n") + "\r\n");
                    File.Delete(Path.Combine(www, "MD5.7z"));
                    SevenZip(www, "a -t7z -bd -y MD5.7z -- MD5.txt");
                }
                File.Delete(server.Www(Path.Combine("jsa", "addon_maps_a", "MD5.7z")));
                var user = new User();
                user.Choose(server, user.Game, user.TeamSpeak);
                using (var app = Steps.Connected(user))
                {
                    Addon ace = Steps.Addon(app, "addon_ace");
                    Assert.Equal(6, ace.Files.Count);
                    Assert.All(ace.Files, file => Assert.Equal(32, file.Hash.Length));
                    Assert.True(Steps.Addon(app, "addon_tfar").IsPackage);
                    Assert.Empty(Steps.Addon(app, "addon_maps_a").Files);
                    Assert.Equal(new[] { string.Format(app.Sync.Texts[54], server.Url("jsa/addon_maps_a/MD5.7z")) }, app.Messages);
                }
            }
        }

        // The required addon stays checked and locked; of the two maps addons (group 50) only one stays selected.
        [Fact]
        public void SelectionKeepsRequiredAddonsAndOneAddonPerGroup()
        {
            using (var server = new SampleServer())
            {
                var user = new User();
                user.Choose(server, user.Game, user.TeamSpeak);
                using (var app = Steps.Connected(user))
                {
                    Addon ace = Steps.Addon(app, "addon_ace"), mapsA = Steps.Addon(app, "addon_maps_a"), mapsB = Steps.Addon(app, "addon_maps_b"), tfar = Steps.Addon(app, "addon_tfar");
                    Assert.True(ace.CheckBox.Checked && !ace.CheckBox.Enabled && ace.IsSelected);
                    app.Do(() => mapsA.CheckBox.Checked = true);
                    Assert.True(mapsA.IsSelected);
                    app.Do(() => mapsB.CheckBox.Checked = true);
                    Assert.True(mapsB.IsSelected);
                    Assert.False(mapsA.IsSelected || mapsA.CheckBox.Checked);
                    app.Do(() => tfar.CheckBox.Checked = true);
                    Assert.True(tfar.IsSelected && mapsB.IsSelected);
                }
            }
        }

        // Without a TeamSpeak folder the addon with a TeamSpeak package is unchecked and locked (text 19).
        [Fact]
        public void TeamSpeakAddonNeedsTheTeamSpeakFolder()
        {
            using (var server = new SampleServer())
            {
                var user = new User();
                user.Choose(server, user.Game, null);
                using (var app = Steps.Connected(user))
                {
                    Addon tfar = Steps.Addon(app, "addon_tfar");
                    Assert.False(tfar.IsSelected || tfar.CheckBox.Checked || tfar.CheckBox.Enabled);
                    Assert.Contains(string.Format(app.Sync.Texts[19], "Teamspeak 3"), app.Messages);
                }
            }
        }

        // "Separate Installation" makes the mods @mod + FolderSuffix ("_js").
        [Fact]
        public void SeparateInstallationUsesTheSuffixedModFolders()
        {
            using (var server = new SampleServer())
            {
                var user = new User();
                user.Choose(server, user.Game, user.TeamSpeak);
                using (var app = Steps.Connected(user))
                {
                    var separate = app.Field<MetroCheckBox>("separateInstall");
                    Assert.True(separate.Visible);
                    app.Do(() => separate.Checked = true);
                    Assert.True(app.Sync.SeparateInstall);
                    Assert.Equal("@ace_js", Steps.Addon(app, "addon_ace").ModFolders[0].GetModName());
                    app.Do(() => separate.Checked = false);
                    Assert.Equal("@ace", Steps.Addon(app, "addon_ace").ModFolders[0].GetModName());
                }
            }
        }
    }
}
