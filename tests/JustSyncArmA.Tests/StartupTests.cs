using System.IO;
using Xunit;

namespace JustSyncArmA.Tests
{
    public class StartupTests
    {
        // Job 1: start-up reads the chosen server's configuration and shows its game name, paths and picture.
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
    }
}
