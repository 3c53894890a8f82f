using TVHome.Controls;
using Xamarin.Forms;

namespace TVHome
{
	/// <summary>
	/// The TV home screen: a panel of pinned tiles.
	/// </summary>
	public class App : Application
	{
		StackLayout panel = new StackLayout { Orientation = StackOrientation.Horizontal };
		SubPanelButton focusedTile;

		public App()
		{
			foreach (var title in new[] { "Apps", "Media Hub", "Settings" }) {
				var tile = new SubPanelButton {
					IconImageSource = "icon.png",
					DimmedIconImageSource = "icon_dimmed.png",
				};
				tile.SetValue(PanelButton.ButtonTitleProperty, title);
				tile.OnFocusedCommand = new Command(() => focusedTile = tile);
				tile.OnMoveToggleCommand = new Command(() => {
					if (tile.IsButtonMoving) {
						tile.PanelButtonState = PanelButtonState.Focused;
						tile.OnMoveFinishing();
					} else {
						tile.PanelButtonState = PanelButtonState.Move;
						tile.OnMoveStarting();
					}
				});
				tile.OnMoveCommand = new Command<string>(key => {
					if (key == "Left") {
						tile.TranslationX -= tile.WidthRequest;
					} else if (key == "Right") {
						tile.TranslationX += tile.WidthRequest;
					}
				});
				tile.OnUnpinCommand = new Command(() => panel.Children.Remove(tile));
				tile.OnDefaultModeCommand = new Command(() => {
					tile.PanelButtonState = PanelButtonState.Focused;
					tile.ChangeShowOptionsMode(false);
				});
				panel.Children.Add(tile);
			}
			MainPage = new ContentPage { Content = panel };
		}

		/// <summary>
		/// A long press of Return: the focused tile shows its options.
		/// </summary>
		public void OnLongPressed()
		{
			focusedTile?.ChangeShowOptionsMode(true);
			focusedTile?.ShowContextPopup();
		}

		/// <summary>
		/// Back: a moving tile goes back to where it was.
		/// </summary>
		public void OnBackPressed()
		{
			if (focusedTile?.IsButtonMoving == true) {
				focusedTile.PanelButtonState = PanelButtonState.Focused;
				focusedTile.OnMoveFinishing(true);
			}
		}
	}
}
