using System.Linq;
using UnityEngine;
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

	[Theory]
	[InlineData(-1)]
	[InlineData(2)]
	[InlineData(3)]
	public void DrawerMoveEndsWhereItsCodePutsIt(int pos)
	{
		new Game();
		GUI_Drawer.showPosition(pos);
		float target = Screen.height - GUI_Drawer.ty;
		Assert.NotEqual(target, GUI_Drawer.getYPos());
		PlayerLoop.Wait(Core.CHANGE_DELAY + Core.CHANGE_SPEED + 0.04f);
		Assert.Equal(target, GUI_Drawer.getYPos(), 0.01f);
	}
}
