using Xunit;

public class SplashTests : GameTest {
    [Fact]
    public void JumpOrCancelSkipsToTheMainMenu() {
        session.Start();
        Play("press Jump", "frames 1");
        Assert.Equal("MainMenu", Scene);

        session.Start();
        Play("press Cancel", "frames 1");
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
