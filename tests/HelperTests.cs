using Xunit;

public class HelperTests
{
	// Job 19: the time text.
	[Fact]
	public void SecondsToTimeGivesMinutesSecondsAndHundredths()
	{
		Assert.Equal("2:05.50", Helper.SecondsToTime(125.5f));
	}
}
