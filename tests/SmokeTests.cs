using Xunit;

public class SmokeTests : GameTest
{
    [Fact]
    public void Job4_StartFromSecondVisitLoadsGame()
    {
        Game();
        Drive();
        Do("hold 1", "frames 300");
        Assert.Contains("Tl", Show());
    }
}
