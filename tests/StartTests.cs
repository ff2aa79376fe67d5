/*
 * Checks that a default first start shows the three start-screen buttons and a 600-star balance.
 */
using Xunit;

public class StartTests
{
	[Fact]
	public void StartScreenShowsItsButtonsAndTheStars()
	{
		Game game = new Game();
		Assert.Equal(3, game.Buttons("GUI_StartScreen").Count);
		Assert.Equal(600, Stars_Settings.STARS);
		Assert.Equal("600", game.Stars());
	}

}
