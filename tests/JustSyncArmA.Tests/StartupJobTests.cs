using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using A;
using Xunit;

namespace JustSyncArmA.Tests
{
    // Start-up in the test process: the server chooser, deleting a configuration,
    // the password dialog, the configuration update (newclientconfig) and a language file next to the exe.
    public class StartupJobTests
    {
        private static T Field<T>(object form, string name) =>
            (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);

        // The text of a message box (as the harness reads it).
        private static string MessageText(Form box) =>
            box.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance).Where(f => f.FieldType == typeof(string))
                .Select(f => (string)f.GetValue(box)).FirstOrDefault(t => t != null && t != box.Text);

        // The server's configuration (id 1) as another server: label, id and display name replaced.
        private static string OtherServer(SampleServer server, string label, int id, string displayName, string confName) =>
            File.ReadAllText(server.Conf).Replace("Sample-1~", label + "-" + id + "~")
                .Replace("JSA Sample Server", displayName).Replace("/jsa/sample.conf", "/jsa/" + confName);

        // A configuration file in the user's app-data folder, served unchanged as its own newclientconfig.
        private static void Place(User user, SampleServer server, string confName, string text)
        {
            File.WriteAllText(Path.Combine(user.AppData, confName), text);
            File.WriteAllText(server.Www(Path.Combine("jsa", confName)), text);
        }

        // Selects the chooser's leaf with the given text; false while the chooser has no such leaf (yet).
        private static bool Select(ServerChooser chooser, string displayName)
        {
            var tree = Field<TreeView>(chooser, "configTreeView");
            TreeNode node = tree.Nodes.Cast<TreeNode>().SelectMany(group => group.Nodes.Cast<TreeNode>()).FirstOrDefault(leaf => leaf.Text == displayName);
            if (node != null)
            {
                tree.SelectedNode = node;
            }
            return node != null;
        }

        private static void Press(Form form, string button) => form.BeginInvoke(new MethodInvoker(() => Field<Button>(form, button).PerformClick()));

        // The chooser lists the servers of a file with two configurations; the one picked becomes current and is remembered.
        [Fact]
        public void ChooserTakesThePickedServerAndRemembersIt()
        {
            using (var server = new SampleServer())
            {
                var user = new User();
                Place(user, server, "sample.conf", File.ReadAllText(server.Conf) + "\n" + OtherServer(server, "Sample", 2, "JSA Second Server", "sample.conf"));
                bool picked = false;
                using (var app = new App(user))
                {
                    app.Answer = form =>
                    {
                        if (form is ServerChooser chooser)
                        {
                            if (!picked && Select(chooser, "JSA Second Server"))
                            {
                                picked = true;
                                Press(chooser, "switchButton");
                            }
                            return true;
                        }
                        return false;
                    };
                    Assert.True(app.StartedUp());
                    Assert.True(picked);
                    Assert.Equal(2, app.Sync.CurrentConfig.Id);
                    Assert.Equal("JSA Second Server", app.Sync.CurrentConfig.DisplayName);
                    string profile = File.ReadAllText(Path.Combine(user.AppData, "Userprofile", "Userprofile.conf"));
                    Assert.Contains("LastSelectedConfigFileName~sample.conf|LastSelectedConfigFileID~2|", profile);
                }
            }
        }

        // "Löschen" deletes a file with one configuration at once; a file with other configurations only after
        // the question (text 104) that names them. The chooser then offers what is left.
        [Fact]
        public void DeleteRemovesTheFileAfterAskingForItsOtherConfigurations()
        {
            using (var server = new SampleServer())
            {
                var user = new User();
                Place(user, server, "sample.conf", File.ReadAllText(server.Conf) + "\n" + OtherServer(server, "Sample", 2, "JSA Second Server", "sample.conf"));
                Place(user, server, "single.conf", OtherServer(server, "Single", 3, "JSA Single Server", "single.conf"));
                Place(user, server, "keep.conf", OtherServer(server, "Keep", 4, "JSA Kept Server", "keep.conf"));
                int step = 0;
                string question = null;
                using (var app = new App(user))
                {
                    app.Answer = form =>
                    {
                        if (form is ServerChooser chooser)
                        {
                            if (step == 0 && Select(chooser, "JSA Single Server"))
                            {
                                step = 1;
                                Press(chooser, "deleteButton");
                            }
                            else if (step == 1 && !File.Exists(Path.Combine(user.AppData, "single.conf")) && Select(chooser, "JSA Sample Server"))
                            {
                                step = 2;
                                Press(chooser, "deleteButton");
                            }
                            else if (step == 2 && !File.Exists(Path.Combine(user.AppData, "sample.conf")) && Select(chooser, "JSA Kept Server"))
                            {
                                step = 3;
                                Press(chooser, "switchButton");
                            }
                            return true;
                        }
                        if (form.GetType().Name == "MessageBoxForm" && step == 2 && question == null)
                        {
                            question = MessageText(form);
                            form.DialogResult = DialogResult.Yes;
                            return true;
                        }
                        return false;
                    };
                    Assert.True(app.StartedUp());
                    Assert.Equal(3, step);
                    Assert.NotNull(question);
                    Assert.StartsWith("Dadurch, dass diese Konfiguration mit anderen verknüpft ist", question);
                    Assert.Contains(" -JSA Second Server\n", question);
                    Assert.DoesNotContain("JSA Sample Server", question);
                    Assert.False(File.Exists(Path.Combine(user.AppData, "single.conf")));
                    Assert.False(File.Exists(Path.Combine(user.AppData, "sample.conf")));
                    Assert.Equal(4, app.Sync.CurrentConfig.Id);
                }
            }
        }

        // With a Password.txt the dialog opens; a wrong password shows "Falsches Passwort!", the right one lets start-up go on.
        [Fact]
        public void PasswordDialogAcceptsOnlyTheRightPassword()
        {
            using (var server = new SampleServer("--password", "secret"))
            {
                var user = new User();
                user.Choose(server, user.Game, user.TeamSpeak);
                int attempt = 0;
                bool wrongShown = false;
                string wrongText = null;
                using (var app = new App(user))
                {
                    app.Answer = form =>
                    {
                        if (!(form is Password dialog))
                        {
                            return false;
                        }
                        var box = Field<TextBox>(dialog, "textBox1");
                        var wrong = Field<Label>(dialog, "label2");
                        if (attempt == 0)
                        {
                            attempt = 1;
                            box.Text = "Secret";
                            Field<Button>(dialog, "ok").PerformClick();
                            wrongShown = wrong.Visible && dialog.Visible;
                            wrongText = wrong.Text;
                        }
                        else if (attempt == 1)
                        {
                            attempt = 2;
                            box.Text = "secret";
                            Press(dialog, "ok");
                        }
                        return true;
                    };
                    Assert.True(app.StartedUp());
                    Assert.Equal(2, attempt);
                    Assert.True(wrongShown);
                    Assert.Equal("Falsches Passwort!", wrongText);
                    Assert.Equal("19ff59e135cce19e3493402cb3884628", app.Sync.PasswordHash);
                    Assert.Equal(1, app.Sync.CurrentConfig.Id);
                    Assert.Empty(app.Messages);
                }
            }
        }

        // A newclientconfig that differs from the chosen file replaces it, and its configuration becomes current.
        [Fact]
        public void ServedConfigurationReplacesTheChosenOne()
        {
            using (var server = new SampleServer("--served-set", "gameparameters=-updated"))
            {
                var user = new User();
                user.Choose(server, user.Game, user.TeamSpeak);
                using (var app = new App(user))
                {
                    Assert.True(app.StartedUp());
                    Assert.Empty(app.Messages);
                    string served = File.ReadAllText(server.Www(Path.Combine("jsa", "sample.conf")));
                    Assert.Contains("~gameparameters~-updated", served);
                    Assert.Equal(served, File.ReadAllText(Path.Combine(user.AppData, "sample.conf")));
                    Assert.Equal(" -updated", app.Sync.CurrentConfig.LaunchOptions);
                }
            }
        }

        // A newclientconfig on a server outside DownloadServers is not fetched; "No" to the question
        // (text 90) goes on with the chosen file, without a restart.
        [Fact]
        public void ConfigurationOfAnotherServerIsNotFetched()
        {
            using (var server = new SampleServer())
            using (var other = new SampleServer("--served-set", "gameparameters=-updated"))
            {
                var user = new User();
                user.Choose(server, user.Game, user.TeamSpeak);
                string conf = Path.Combine(user.AppData, "sample.conf");
                string chosen = File.ReadAllText(conf).Replace("~newclientconfig~" + server.Url(""), "~newclientconfig~" + other.Url(""));
                File.WriteAllText(conf, chosen);
                string question = null;
                using (var app = new App(user))
                {
                    app.Answer = form =>
                    {
                        if (form.GetType().Name != "MessageBoxForm" || question != null)
                        {
                            return false;
                        }
                        question = MessageText(form);
                        form.DialogResult = DialogResult.No;
                        return true;
                    };
                    Assert.True(app.StartedUp());
                    Assert.Equal(string.Format(app.Sync.Texts[90], "NewClientConfig"), question);
                    Assert.Equal(" -nosplash -world=empty", app.Sync.CurrentConfig.LaunchOptions);
                    Assert.Equal(chosen, File.ReadAllText(conf));
                }
            }
        }

        // A .lng file next to the exe ("<slot>=<text>" entries separated by '§') replaces the texts it names;
        // the translated connect button (slot 5) connects.
        [Fact]
        public void LanguageFileNextToTheProgramReplacesTexts()
        {
            string language = Path.Combine(Repo.Bin, "All.lng");
            File.WriteAllText(language, "0={0} path:§2=Browse§5=Connect§81=Restart\\nnow");
            try
            {
                using (var server = new SampleServer())
                {
                    var user = new User();
                    user.Choose(server, user.Game, user.TeamSpeak);
                    using (var app = Steps.Start(user))
                    {
                        Assert.True(File.Exists(Path.Combine(user.AppData, "All.lng")));
                        Assert.Equal("Arma 3 path:", app.Field<Control>("gameTitle").Text);
                        Assert.Equal("Browse", app.Field<Control>("gameSearch").Text);
                        Assert.Equal("Restart\nnow", app.Sync.Texts[81]);
                        Assert.Equal("Aktualisierung starten", app.Sync.Texts[7]);
                        Assert.Equal("Connect", app.Field<Control>("connectButton").Text);
                        Steps.Connect(app);
                    }
                }
            }
            finally
            {
                File.Delete(language);
            }
        }
    }
}
