using System.Linq;
using LibTVRefCommonPortable.DataModels;
using LibTVRefCommonPortable.Utils;
using Tizen.Xamarin.Forms.Extension;
using TVHome.Controls;
using TVHome.Tizen;
using Xamarin.Forms;
using Xunit;

namespace TVHome.Tests
{
	public class TileTests
	{
		/// <summary>
		/// This is a field initializer, so each test instance gets its own App, and Load also
		/// resets SizeUtils to 1920x1080 after the test that changes it.
		/// </summary>
		App app = Program.Load();

		PanelButton Tile(int n) => (PanelButton)Program.Tiles(app)[n];

		string ImageFile(string name) => ((FileImageSource)Tile(0).FindByName<Image>(name).Source).File;

		[Fact]
		public void FocusEnlargesTheTileAndUnfocusRestoresIt()
		{
			Assert.Equal("Apps", Tile(0).FindByName<Label>("ButtonTitle").Text);
			Program.Press(app, "focus 0");
			Assert.Equal(PanelButtonState.Focused, Tile(0).PanelButtonState);
			Assert.Equal(1.235, Tile(0).FindByName<Image>("ButtonImage").Scale);
			Program.Press(app, "focus 1");
			Assert.Equal(PanelButtonState.Show, Tile(0).PanelButtonState);
			Assert.Equal(1, Tile(0).FindByName<Image>("ButtonImage").Scale);
		}

		[Fact]
		public void MoveShiftsTheTileAndAClickPlacesIt()
		{
			Program.Press(app, "focus 0");
			Program.Press(app, "Right");
			// Outside Move state, an arrow key leaves the tile where it is.
			Assert.Equal(0, Tile(0).TranslationX);
			app.OnLongPressed();
			var popup = ContextPopup.Current;
			app.OnLongPressed();
			// A second long press keeps the popup that is already on screen.
			Assert.Same(popup, ContextPopup.Current);
			Assert.Equal(new[] { "MOVE", "UNPIN" }, popup.Items.Select(item => item.Label));
			Program.Press(app, "select 0");
			Assert.Equal(PanelButtonState.Move, Tile(0).PanelButtonState);
			Assert.Null(ContextPopup.Current);
			Assert.Equal(("btn_left.png", "btn_right.png"), (ImageFile("LeftBtnImg"), ImageFile("RightBtnImg")));
			Program.Press(app, "Right");
			Program.Press(app, "Return");
			Assert.Equal(PanelButtonState.Focused, Tile(0).PanelButtonState);
			// 182 is one step: OnMoveCommand adds the tile's WidthRequest to TranslationX, and
			// Return keeps the shifted position.
			Assert.Equal((182.0, 0.0), (Tile(0).TranslationX, Tile(0).TranslationY));
		}

		[Fact]
		public void BackDuringAMovePutsTheTileBack()
		{
			Program.Press(app, "focus 0");
			app.OnLongPressed();
			Program.Press(app, "select 0");
			Program.Press(app, "Right");
			app.OnBackPressed();
			Assert.Equal(PanelButtonState.Focused, Tile(0).PanelButtonState);
			// Back cancels the move by passing true to OnMoveFinishing, so the earlier step is
			// undone.
			Assert.Equal((0.0, 0.0), (Tile(0).TranslationX, Tile(0).TranslationY));
		}

		[Fact]
		public void OptionsClosedWithNoChoiceLowerTheTileAndUnpinRemovesIt()
		{
			var tile = Tile(1);
			Program.Press(app, "focus 1");
			app.OnLongPressed();
			ContextPopup.Current.Dismiss();
			Assert.Equal(PanelButtonState.Focused, tile.PanelButtonState);
			Assert.Equal(0, tile.TranslationY);
			app.OnLongPressed();
			Program.Press(app, "select 1");
			Assert.DoesNotContain(tile, Program.Tiles(app));
		}

		[Fact]
		public void SizesScaleToTheScreenAndAnUnsetShortcutIsAnApplication()
		{
			SizeUtils.ScreenWidth = 3840;
			// 182 * 3840 / 1920 = 364, twice the design width.
			Assert.Equal(364, SizeUtils.GetWidthSize(182));
			// The default of an enum is its zero value, so this checks that Application is that
			// value.
			Assert.Equal(RecentShortcutType.Application, default(RecentShortcutType));
		}
	}
}
