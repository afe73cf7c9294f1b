using Xunit;

public class SplashTests : GameTest {
    [Fact]
    public void JumpSkipsToTheMainMenu() {
        session.Start();
        // A line the session cannot read shows the commands, and the game goes on.
        Play("hold Mouse X 1");
        Assert.Contains("press NAME [FRAMES]", output.ToString());
        Play("press Jump", "frames 1");
        Assert.Equal("MainMenu", Scene);
    }

    [Fact]
    public void SplashLeavesByItselfAfterItsDuration() {
        session.Start();
        Play("wait 4.5");
        Assert.Equal("Splash", Scene);
        Play("wait 1");
        Assert.Equal("MainMenu", Scene);
    }
}
