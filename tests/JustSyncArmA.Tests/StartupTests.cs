using System.IO;
using Xunit;

namespace JustSyncArmA.Tests
{
    public class StartupTests
    {
        // Start-up reads the chosen server's configuration and shows its game name, paths and picture.
        [Fact]
        public void StartUpShowsTheChosenServer()
        {
            using (var server = new SampleServer())
            {
                var user = new User();
                user.Choose(server, user.Game, user.TeamSpeak);
                using (var app = new App(user))
                {
                    Assert.True(app.StartedUp());
                    Assert.Empty(app.Messages);
                    Assert.Equal(1, app.Sync.CurrentConfig.Id);
                    Assert.Equal("Arma 3", app.Sync.CurrentConfig.GameName);
                    Assert.Equal(user.Game, app.Sync.GameDirectory);
                    Assert.True(File.Exists(Path.Combine(user.AppData, "7za.exe")));
                }
            }
        }

        // The one configuration file below the program's folder, here in a subfolder of it, is copied to the
        // app-data folder (text 40) and offered.
        [Fact]
        public void ConfigurationInASubfolderOfTheProgramIsCopied()
        {
            string folder = Path.Combine(Repo.Bin, "servers");
            try
            {
                using (var server = new SampleServer())
                {
                    Directory.CreateDirectory(folder);
                    File.Copy(server.Conf, Path.Combine(folder, "sample.conf"));
                    var user = new User();
                    using (var app = new App(user))
                    {
                        Assert.True(app.StartedUp());
                        Assert.Equal(File.ReadAllText(server.Conf), File.ReadAllText(Path.Combine(user.AppData, "sample.conf")));
                        Assert.Contains(string.Format(app.Sync.Texts[40], app.Sync.AppDataPath), app.Messages);
                        Assert.Equal(1, app.Sync.CurrentConfig.Id);
                    }
                }
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }
    }
}
