/*
 * Starts the game from a saved-state string, then checks the UI texts for the stored totals and
 * menu labels.
 */
using Xunit;

public class StartTests
{
	[Fact]
	public void LoadingShowsTheSavedTotalsAndTheLanguagesMenuTexts()
	{
		Game.Start("first=0 Language=0 totalHp=500,3 Jewel=20");

		Assert.Equal("3.5A", Game.Text("CryingUISystem.txt_HpTotal"));
		Assert.Equal("1", Game.Text("CryingUISystem.txt_HpPerCry"));
		Assert.Equal("20", Game.Text("CryingUISystem.txt_JewelCollection"));
		// With Language=0 in the save string, these labels are expected in Korean.
		Assert.Equal("하트", Game.Text("Category_Heart"));
		Assert.Equal("눈물", Game.Text("Menu_Tear.txt_Title"));
	}
}
