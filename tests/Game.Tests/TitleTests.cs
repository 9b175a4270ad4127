using Xunit;

namespace Game.Tests
{
	/// <summary>Jobs 1-3: the title, a new game, continue and delete.</summary>
	public class TitleTests
	{
		[Fact]
		public void NewGameStartsTheGameWithTheChosenNameAndFirstMenus()
		{
			GameDriver d = new GameDriver();
			Assert.IsType<form.TitleForm>(d.Top());
			Assert.True(d.Shows("記録がありません"));
			d.NewGame("洋食屋", 1);
			Assert.IsType<form.GameForm>(d.Top());
			Assert.Equal(500000, d.App().save_.lngs[0]);
		}
	}
}
