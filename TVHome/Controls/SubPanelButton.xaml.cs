/*
 * Drives one tile of a sub panel: its size, its focus and unfocus animations, a long-press context
 * popup offering MOVE and UNPIN, and the move mode. The base class flags IsButtonMoving and
 * IsOptionsShowing and the PanelButtonState property carry shared state. The popup sets that
 * state, a move toggle flips it, and the focus handlers then ignore focus changes. While moving,
 * navigation keys published by App are forwarded to OnMoveCommand.
 */
using System;
using Xamarin.Forms;
using LibTVRefCommonPortable.Utils;
using Xamarin.Forms.PlatformConfiguration.TizenSpecific;
using Tizen.Xamarin.Forms.Extension;

namespace TVHome.Controls
{
	using Tizen = Xamarin.Forms.PlatformConfiguration.Tizen;
	using Label = Xamarin.Forms.PlatformConfiguration.TizenSpecific.Label;

	public partial class SubPanelButton : PanelButton
	{
		/// <summary>
		/// Scaled vertical offsets: the title shifts down by the first on focus, and the tile rises
		/// by the second while options show.
		/// </summary>
		int selectTransitionHeight = SizeUtils.GetHeightSize(22);
		int moveTransitionHeight = SizeUtils.GetHeightSize(128);

		public SubPanelButton()
		{
			InitializeComponent();

			WidthRequest = SizeUtils.GetWidthSize(182);
            HeightRequest = SizeUtils.GetHeightSize(230);

			ButtonTitle.FontSize = SizeUtils.GetFontSize(26);

			Label.SetFontWeight (ButtonTitle.On<Tizen> (), FontWeight.Normal);

			// The handler acts only while this button is moving, and it passes the key string
			// through unchanged.
			MessagingCenter.Subscribe<App, string> (this, "NavigationKeyPressed", (sender, e) => {
				if(IsButtonMoving) {
					OnMoveCommand?.Execute(e);
                }
			});
        }
		public override void ShowContextPopup()
		{
			// A popup that is still open blocks a second one; the Dismissed handler clears the
			// field.
			if (popup != null)
				return;
            
            popup = new ContextPopup ()
			{
				IsAutoHidingEnabled = true,
				Orientation = ContextPopupOrientation.VERTICAL,
				DirectionPriorities = new ContextPopupDirectionPriorities(
								ContextPopupDirection.UP,
								ContextPopupDirection.LEFT,
								ContextPopupDirection.RIGHT,
								ContextPopupDirection.DOWN)
            };
			PanelButtonState = PanelButtonState.ShowingOption;
			popup.Items.Add(new ContextPopupItem("MOVE"));
			popup.Items.Add(new ContextPopupItem("UNPIN"));
			popup.SelectedIndexChanged += (sender, args) =>
			{
				ContextPopup popup = sender as ContextPopup;
				DebuggingUtils.Dbg("popup SelectedIndexChanged = " + popup.SelectedIndex);
				// Index 0 and 1 follow the order in which MOVE and UNPIN were added above.
				switch (popup.SelectedIndex)
				{
					case 0:
						OnMoveToggleCommand.Execute ("");
						popup.Dismiss ();
						break;
					case 1:
						OnUnpinCommand.Execute ("");
						popup.Dismiss ();
						break;
				}
			};
			popup.Dismissed += (sender, args) =>
			{
				DebuggingUtils.Dbg("popup dismissed, " + PanelButtonState);
				ContextPopup popup = sender as ContextPopup;
				// An index of -1 means the popup closed without a choice, so the button returns to
				// default mode.
				if(popup.SelectedIndex == -1) {
					OnDefaultModeCommand.Execute(string.Empty);
				}
				this.popup = null;

				// If MOVE was picked, the moving state is left in place instead of being reset to
				// Focused.
				if (!IsButtonMoving) {
					PanelButtonState = PanelButtonState.Focused;
				}
			};
			// The popup is anchored at the horizontal centre, raised by both offsets so that it
			// sits above the lifted image.
			popup.Show(this, Width / 2, Height - (moveTransitionHeight + selectTransitionHeight));
			ButtonTitle.FadeTo (0);
		}

		public override async void OnClicked(object sender, EventArgs e)
		{
			DebuggingUtils.Dbg ("OnClicked, moving = " + IsButtonMoving.ToString ());
			if (!IsButtonMoving) {
				OnClickedCommand?.Execute ("");
				await this.FadeTo (0.99);
			} else {
				// A click during a move ends the move through the same toggle command.
				OnMoveToggleCommand.Execute ("");
			}
		}

		public override async void OnMoveStarting()
		{
			DebuggingUtils.Dbg("OnMoveStarting");
			ButtonTitle.FadeTo (0);
			// Blinks the arrows twice; the left fade runs alongside the awaited right fade.
			for(int i = 0; i<2; i++) {
				LeftBtnImg.FadeTo (1);
				await RightBtnImg.FadeTo (1);
				LeftBtnImg.FadeTo (0);
				await RightBtnImg.FadeTo (0);
			}
		}

		public override async void OnMoveFinishing(bool isMoveCanceled = false)
		{
			DebuggingUtils.Dbg(string.Format("OnMoveFinishing, isMoveCanceled = {0}", isMoveCanceled));
			if(isMoveCanceled) {
				// On cancel the tile jumps at once, with duration 0, to the scaled vertical
				// position and then animates back to the origin.
				await this.TranslateTo(0, SizeUtils.GetHeightSize((int)TranslationY), 0);
				await this.TranslateTo(0, 0);
			} else {
				await this.TranslateTo(SizeUtils.GetWidthSize((int)TranslationX), 0);
			}

			// Has effect only once the base flags no longer report moving or showing options.
			OnFocused (null, null);
		}

		public override async void ChangeShowOptionsMode(bool showOptions)
		{
			DebuggingUtils.Dbg("ChangeShowOptionsMode, showOptions = " + showOptions.ToString());
			if (showOptions) {
				this.TranslateTo(0, -moveTransitionHeight);
				ButtonImage.ScaleTo (1);
			} else {
				await this.TranslateTo(0, 0);
				OnFocused (null, null);
			}
		}

		public override async void OnFocused(object sender, FocusEventArgs e)
		{
			DebuggingUtils.Dbg ("SubPanelButton " + ButtonTitle.Text + " - OnFocused");

			// Ignoring focus while a popup or move is active keeps those states from being
			// overwritten.
			if(IsOptionsShowing || IsButtonMoving) {
				DebuggingUtils.Dbg ("SubPanelButton " + ButtonTitle.Text + " - OnFocused - IGNORE");
				return;
			}
			PanelButtonState = PanelButtonState.Focused;
			OnFocusedCommand?.Execute ("");

			Label.SetFontWeight (ButtonTitle.On<Tizen> (), FontWeight.Medium);
			ButtonTitle.FadeTo (0.8);
			ButtonTitle.TranslateTo (0, selectTransitionHeight);
			// Awaiting the scale means the dimmed image matches the final size only after the
			// animation ends.
			await ButtonImage.ScaleTo (1.235);
			ButtonDimmedImage.Scale = 1.235;
        }

		public override async void OnUnfocused(object sender, FocusEventArgs e)
		{
			DebuggingUtils.Dbg ("SubPanelButton " + ButtonTitle.Text + " - OnUnfocused");

			if(IsOptionsShowing || IsButtonMoving) {
				DebuggingUtils.Dbg ("SubPanelButton " + ButtonTitle.Text + " - OnUnfocused - IGNORE");
				return;
			}
			PanelButtonState = PanelButtonState.Show;

			Label.SetFontWeight (ButtonTitle.On<Tizen> (), FontWeight.Normal);
            ButtonTitle.FadeTo (0.6);
			ButtonTitle.TranslateTo (0, 0);
			await ButtonImage.ScaleTo (1);
			ButtonDimmedImage.Scale = 1;
        }
	}
}
