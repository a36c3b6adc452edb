using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using A;
using Xunit;

namespace JustSyncArmA.Tests
{
    // The versions dialog ("Updategröße") with the installed and current version per addon, the
    // update size, and its "Werkseinstellungen" button.
    public class VersionsTests
    {
        private static T Get<T>(VersionsDialog dialog, string name) =>
            (T)typeof(VersionsDialog).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog);

        // An installed ace of the version before the server's: its jsa_version.txt, the unchanged mod.cpp and a
        // changed ace_main.pbo (the other files are missing).
        private static void InstallOldAce(User user)
        {
            string ace = Path.Combine(user.Game, "@ace");
            Directory.CreateDirectory(Path.Combine(ace, "addons"));
            File.WriteAllText(Path.Combine(ace, "jsa_version.txt"), "3.12.5");
            File.Copy(Path.Combine(Repo.Root, "stubs", "server", "sample", "addon_ace", "@ace", "mod.cpp"), Path.Combine(ace, "mod.cpp"));
            File.WriteAllText(Path.Combine(ace, "addons", "ace_main.pbo"), "old");
        }

        // Start-up, Connect (the addon list), then "Updategröße"; returns the shown dialog.
        private static VersionsDialog OpenVersions(App app)
        {
            Assert.True(app.StartedUp());
            app.Click("Connect_Click");
            Assert.True(App.WaitFor(() => app.Field<Control>("versionsButton").Enabled));
            VersionsDialog dialog = null;
            app.Answer = form =>
            {
                if (form is VersionsDialog)
                {
                    dialog = (VersionsDialog)form;
                    return true;
                }
                return false;
            };
            app.Click("Versions_Click");
            Assert.True(App.WaitFor(() => dialog != null, 20));
            return dialog;
        }

        private static string[] Texts(App app, VersionsDialog dialog, string labels)
        {
            string[] texts = null;
            app.Do(() => texts = Get<Label[]>(dialog, labels).Take(app.Sync.Items.Count).Select(l => l.Text).ToArray());
            return texts;
        }

        // Per addon its name, the version installed (jsa_version.txt of its mod folder, else text 63) and the
        // server's version.
        [Fact]
        public void VersionsShowTheInstalledAndTheServersVersion()
        {
            using (var server = new SampleServer())
            {
                var user = new User();
                user.Choose(server, user.Game, user.TeamSpeak);
                InstallOldAce(user);
                using (var app = new App(user))
                {
                    VersionsDialog dialog = OpenVersions(app);
                    // the text fitting writes the rows back from tasks of its own
                    App.WaitFor(() => Texts(app, dialog, "addonLabels")[0] == "ace", 5);
                    Assert.Equal(new[] { "ace", "Maps A (optional)", "Maps B (optional)", "Task Force Radio" }, Texts(app, dialog, "addonLabels"));
                    string unreadable = app.Sync.Texts[63];
                    Assert.Equal(new[] { "3.12.5", unreadable, unreadable, unreadable }, Texts(app, dialog, "installedVersionLabels"));
                    Assert.Equal(new[] { "3.12.6", "1.2", "2.0", "1.0.330" }, Texts(app, dialog, "currentVersionLabels"));
                    Assert.Empty(app.Messages);
                }
            }
        }

        // "Updategröße" scans the local files and sums per selected addon what is to be downloaded (the changed
        // and the missing files) and what to be copied; addons not selected show "0 B".
        [Fact]
        public void UpdateSizeOfAChangedAddonComesFromItsFiles()
        {
            using (var server = new SampleServer("--no-big"))
            {
                var user = new User();
                user.Choose(server, user.Game, user.TeamSpeak);
                InstallOldAce(user);
                using (var app = new App(user))
                {
                    VersionsDialog dialog = OpenVersions(app);
                    // MaxRunningJobs (VD 5396) limits the parallel hash jobs; 0 makes every hash of GetDownloadTimes wait forever
                    Assert.True(app.Sync.MaxRunningJobs > 0, "MaxRunningJobs is " + app.Sync.MaxRunningJobs + ": the size calculation would never end");
                    Button sizeButton = Get<Button>(dialog, "updateSizeButton");
                    app.Do(() => sizeButton.PerformClick());
                    Assert.True(App.WaitFor(() => sizeButton.Enabled, 30));
                    Addon ace = app.Sync.Items[0];
                    // ace_main.pbo (changed), ace_common.pbo, ace.bikey and the userconfig file (missing); mod.cpp is current
                    long missing = new[] { "@ace/addons/ace_main.pbo", "@ace/addons/ace_common.pbo", "@ace/keys/ace.bikey", "userconfig/ace/ace_clientside_config.hpp" }
                        .Sum(f => new FileInfo(server.Www("jsa/addon_ace/" + f)).Length);
                    Assert.Equal(missing, ace.DownloadSize);
                    Assert.Equal(0, ace.UpdateSize);
                    string[] sizes = Texts(app, dialog, "sizeLabels");
                    Assert.Equal(missing + " B" + app.Sync.Texts[106], sizes[0]);
                    Assert.Equal(new[] { "0 B", "0 B", "0 B" }, sizes.Skip(1));
                    string total = null;
                    app.Do(() => total = ((Label[])sizeButton.Tag)[1].Text);
                    Assert.Equal(sizes[0], total);
                }
            }
        }

        // "Werkseinstellungen" deletes the user profile and confirms (text 89); the next start asks again.
        [Fact]
        public void ResetDeletesTheUserProfile()
        {
            using (var server = new SampleServer())
            {
                var user = new User();
                user.Choose(server, user.Game, user.TeamSpeak);
                string profile = Path.Combine(user.AppData, "Userprofile", "Userprofile.conf");
                using (var app = new App(user))
                {
                    VersionsDialog dialog = OpenVersions(app);
                    app.Do(() => Get<Button>(dialog, "userconfigResetButton").PerformClick());
                    Assert.False(File.Exists(profile));
                    Assert.True(App.WaitFor(() => app.Messages.Count > 0, 10));
                    Assert.Equal(new[] { app.Sync.Texts[89] }, app.Messages);
                }
                // the next start knows no paths any more
                using (var again = new App(user))
                {
                    Assert.True(again.StartedUp());
                    Assert.Equal(string.Empty, again.Sync.GameDirectory);
                    Assert.Equal(string.Empty, again.Sync.ComPath);
                }
            }
        }
    }
}
