/*
 * Defines the abstract base of a panel tile. It exposes a bindable title, icons and font size for
 * the tile's visual tree, and a set of commands that the owner fills in so the tile can report
 * focus, clicks, moves, unpinning and a return to default mode. The owner drives the tile by
 * setting PanelButtonState and then calling the matching abstract hook, for example Move then
 * OnMoveStarting, or Focused then OnMoveFinishing. Subclasses supply the visuals and the popup
 * behind those hooks.
 */
using System;
using System.Windows.Input;
using Tizen.Xamarin.Forms.Extension;
using Xamarin.Forms;

namespace TVHome.Controls
{
	/// <summary>
	/// A tile of the panel; its owner hands in the commands.
	/// </summary>
	public abstract class PanelButton : ContentView
	{
		/// <summary>
		/// These are bindable so that markup bound to this control can read them, and each property
		/// below wraps one of them through GetValue and SetValue.
		/// </summary>
		public static readonly BindableProperty ButtonTitleProperty = BindableProperty.Create(nameof(ButtonTitle), typeof(string), typeof(PanelButton));
		public static readonly BindableProperty IconImageSourceProperty = BindableProperty.Create(nameof(IconImageSource), typeof(ImageSource), typeof(PanelButton));
		public static readonly BindableProperty DimmedIconImageSourceProperty = BindableProperty.Create(nameof(DimmedIconImageSource), typeof(ImageSource), typeof(PanelButton));
		public static readonly BindableProperty FontSizeProperty = BindableProperty.Create(nameof(FontSize), typeof(double), typeof(PanelButton));

		protected ContextPopup popup;

		public PanelButton()
		{
			// Makes the control its own binding source, so bindings in its content resolve against
			// these properties.
			BindingContext = this;
		}

		public string ButtonTitle
		{
			get => (string)GetValue(ButtonTitleProperty);
			set => SetValue(ButtonTitleProperty, value);
		}

		public ImageSource IconImageSource
		{
			get => (ImageSource)GetValue(IconImageSourceProperty);
			set => SetValue(IconImageSourceProperty, value);
		}

		public ImageSource DimmedIconImageSource
		{
			get => (ImageSource)GetValue(DimmedIconImageSourceProperty);
			set => SetValue(DimmedIconImageSourceProperty, value);
		}

		public double FontSize
		{
			get => (double)GetValue(FontSizeProperty);
			set => SetValue(FontSizeProperty, value);
		}

		public ICommand OnClickedCommand { get; set; }
		public ICommand OnFocusedCommand { get; set; }
		/// <summary>
		/// Moves the tile one step; the key's name is the parameter.
		/// </summary>
		public ICommand OnMoveCommand { get; set; }
		public ICommand OnMoveToggleCommand { get; set; }
		public ICommand OnUnpinCommand { get; set; }
		public ICommand OnDefaultModeCommand { get; set; }

		/// <summary>
		/// A plain property, so setting it raises no change notification. App sets it before
		/// calling the matching hook, which can then read IsButtonMoving or IsOptionsShowing.
		/// </summary>
		public PanelButtonState PanelButtonState { get; set; }
		public bool IsButtonMoving => PanelButtonState == PanelButtonState.Move;
		public bool IsOptionsShowing => PanelButtonState == PanelButtonState.ShowingOption;

		public abstract void ShowContextPopup();
		public abstract void OnClicked(object sender, EventArgs e);
		public abstract void OnMoveStarting();
		public abstract void OnMoveFinishing(bool isMoveCanceled = false);
		public abstract void ChangeShowOptionsMode(bool showOptions);
		public abstract void OnFocused(object sender, FocusEventArgs e);
		public abstract void OnUnfocused(object sender, FocusEventArgs e);
	}
}
