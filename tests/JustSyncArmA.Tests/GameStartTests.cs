using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using A;
using MetroFramework.Controls;
using Microsoft.Win32;
using Xunit;

namespace JustSyncArmA.Tests
{
    public class GameStartTests
    {
        // Answers the game start dialog as a user would: "Durchsuchen" for the shortcut folder (when none is set), then the
        // given entries, then OK. The question of an elevated start (text 33) is answered with Yes.
        private static Func<Form, bool> Options(string shortcutFolder, Action<GameStartDialog> fill = null)
        {
            bool searched = false;
            return form =>
            {
                if (Steps.AnswerFolder(form, shortcutFolder))
                {
                    return true;
                }
                if (form.GetType().Name == "MessageBoxForm" && Steps.Field<MessageBoxButtons>(form, "msgbox_buttons") == MessageBoxButtons.YesNo)
                {
                    form.DialogResult = DialogResult.Yes;
                    return true;
                }
                if (!(form is GameStartDialog options))
                {
                    return false;
                }
                if (Steps.Field<TextBox>(options, "ShortcutPathTextBox").Text.Length == 0)
                {
                    if (!searched)
                    {
                        searched = true;
                        Steps.Raise(options, "ShortcutSearchPathButton_Click");
                    }
                    return true;
                }
                fill?.Invoke(options);
                Steps.Raise(options, "OKButton_Click");
                return true;
            };
        }

        private static void Check(GameStartDialog options, string name) => Steps.Field<MetroCheckBox>(options, name).Checked = true;

        private static void Type(GameStartDialog options, string text) => Steps.Field<TextBox>(options, "CustomParametersTextbox").Text = text;

        private static string[] Arguments(User user)
        {
            string file = Path.Combine(user.Game, "arma3.exe.commandline.txt");
            Assert.True(App.WaitFor(() => File.Exists(file) && File.ReadAllText(file).Contains("WorkingDirectory="), 20));
            return File.ReadAllLines(file).Where(l => l.StartsWith("Arg")).Select(l => l.Substring(l.IndexOf('=') + 1)).ToArray();
        }

        // "Spiel starten" asks the game start dialog, then starts arma3.exe with the server's and the custom parameters and
        // the @mod folders of every selected addon.
        [Fact]
        public void StartGameWithTheSelectedMods()
        {
            using (var server = new SampleServer())
            {
                var user = new User();
                user.Choose(server, user.Game, user.TeamSpeak);
                using (var app = Steps.Connected(user))
                {
                    Addon maps = Steps.Addon(app, "addon_maps_b");
                    app.Do(() => maps.CheckBox.Checked = true);
                    app.Answer = Options(user.Home, options =>
                    {
                        Check(options, "CustomParametersCheckBox");
                        Type(options, "-cpuCount=4");
                    });
                    app.Click("Connect_Click");
                    Assert.Equal(new[] { "-nosplash", "-world=empty", "-cpuCount=4", "-mod=@ace;@maps_b;" }, Arguments(user));
                    Assert.Contains("SelectedShortcutPath~" + user.Home + "|", Steps.Profile(user));
                }
            }
        }

        // "Verknüpfung erstellen" writes <shortcut folder>\<shortcutname>.lnk with the same command line (text 49).
        [Fact]
        public void CreateShortcutWritesALink()
        {
            using (var server = new SampleServer())
            {
                var user = new User();
                user.Choose(server, user.Game, user.TeamSpeak);
                using (var app = Steps.Connected(user))
                {
                    app.Answer = Options(user.Home);
                    app.Click("CreateShortcut_Click");
                    string link = Path.Combine(user.Home, "JSA Sample Arma 3.lnk");
                    Assert.True(App.WaitFor(() => app.Messages.Contains(app.Sync.Texts[49]), 20));
                    string[] lines = File.ReadAllLines(link);
                    Assert.Contains("Arguments= -nosplash -world=empty \"-mod=@ace;\"", lines);
                    Assert.Contains("WorkingDirectory=" + user.Game, lines);
                    Assert.StartsWith("TargetPath=" + user.Game + "\\", lines[0]);
                    Assert.EndsWith("arma3.exe", lines[0]);
                }
            }
        }

        // A command line longer than 254 characters gives a .bat instead (text 59).
        [Fact]
        public void LongCommandLineGivesABatchFile()
        {
            using (var server = new SampleServer())
            {
                var user = new User();
                user.Choose(server, user.Game, user.TeamSpeak);
                using (var app = Steps.Connected(user))
                {
                    string parameters = string.Join(" ", Enumerable.Range(0, 30).Select(i => "-param" + i));
                    app.Answer = Options(user.Home, options =>
                    {
                        Check(options, "CustomParametersCheckBox");
                        Type(options, parameters);
                    });
                    app.Click("CreateShortcut_Click");
                    Assert.True(App.WaitFor(() => app.Messages.Contains(app.Sync.Texts[59]), 20));
                    string batch = File.ReadAllText(Path.Combine(user.Home, "JSA Sample Arma 3.bat"));
                    Assert.StartsWith("start \"ArmA\" /D \"" + user.Game + "\"", batch);
                    Assert.Contains("-nosplash -world=empty " + parameters + " \"-mod=@ace;\"", batch);
                    Assert.False(File.Exists(Path.Combine(user.Home, "JSA Sample Arma 3.lnk")));
                }
            }
        }

        // Custom parameters are cleaned of | ° ~, added, picked and removed in the game start dialog and kept in the profile.
        [Fact]
        public void CustomParametersAreKeptInTheProfile()
        {
            using (var server = new SampleServer())
            {
                var user = new User();
                user.Choose(server, user.Game, user.TeamSpeak);
                using (var app = Steps.Connected(user))
                {
                    string[] kept = null;
                    app.Answer = Options(user.Home, options =>
                    {
                        var combo = Steps.Field<MetroComboBox>(options, "CustomParameterComboBox");
                        Check(options, "CustomParametersCheckBox");
                        foreach (string text in new[] { "-a|1", "-b°2", "-c~3" })
                        {
                            Type(options, text);
                            typeof(GameStartDialog).GetMethod("CustomParameterAddButton_Click", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(options, new object[] { null, EventArgs.Empty });
                        }
                        combo.SelectedIndex = 1;
                        typeof(GameStartDialog).GetMethod("CustomParameterRemoveButton_Click", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(options, new object[] { null, EventArgs.Empty });
                        combo.SelectedIndex = 0;
                        kept = combo.Items.Cast<string>().ToArray();
                    });
                    app.Click("Connect_Click");
                    Assert.Equal(new[] { "-nosplash", "-world=empty", "-a1", "-mod=@ace;" }, Arguments(user));
                    Assert.Equal(new[] { "-a1", "-c3" }, kept);
                    Assert.Equal(new[] { "-a1", "-c3" }, app.Sync.UserProfile.CustomGameParameters);
                    string profile = Steps.Profile(user);
                    Assert.Contains("-a1", profile);
                    Assert.Contains("-c3", profile);
                    // (the profile's paths hold the random name of the test's folder, which may contain "-b2")
                    string parameters = profile.Substring(0, profile.IndexOf("|WindowSize4Configs~")).Substring(profile.IndexOf("|CustomGameParameters~"));
                    Assert.DoesNotContain("-b2", parameters);
                    Assert.Contains("LastSelectedCustomGameParameterIndex~0", profile);
                }
            }
        }

        // The game start dialog finds the second game (secondneededgamefiles arma2oa.exe) through the Bohemia registry key
        // and adds it before the mods: -mod=<folder>;EXPANSION;ca;...
        [Fact]
        public void SecondArmAFromTheRegistryIsAddedAsMod()
        {
            using (var server = new SampleServer())
            {
                var user = new User();
                string second = Path.Combine(user.Home, "arma2");
                Directory.CreateDirectory(second);
                File.WriteAllText(Path.Combine(second, "arma2oa.exe"), string.Empty);
                user.Choose(server, user.Game, user.TeamSpeak);
                RegistryKey key = Registry.CurrentUser.CreateSubKey("SOFTWARE\\Bohemia Interactive");
                try
                {
                    key.SetValue("MAIN", second);
                    key.Close();
                    using (var app = Steps.Connected(user))
                    {
                        string found = null;
                        app.Answer = Options(user.Home, options =>
                        {
                            found = Steps.Field<TextBox>(options, "ArmAModPathTextBox").Text;
                            Check(options, "ArmAModCheckBox");
                        });
                        app.Click("Connect_Click");
                        Assert.Equal(new[] { "-nosplash", "-world=empty", "-mod=" + second + ";EXPANSION;ca;@ace;" }, Arguments(user));
                        Assert.Equal(second, found);
                        Assert.Contains("SelectedModPath~" + second + "|", Steps.Profile(user));
                    }
                }
                finally
                {
                    Registry.CurrentUser.DeleteSubKeyTree("SOFTWARE\\Bohemia Interactive", false);
                }
            }
        }
    }
}
