// Stand-in for the Tizen TV, its Xamarin.Forms platform and the launcher that loads App, none of
// which can be had here: it loads the app and reads the remote's keys from standard input.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using LibTVRefCommonPortable.Utils;
using Tizen.Xamarin.Forms.Extension;
using TVHome.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace TVHome.Tizen
{
	/// <summary>
	/// The launcher: loads App and hands it the remote's keys.
	/// </summary>
	public static class Program
	{
		static Button focused;

		/// <summary>
		/// Does the platform's part and returns the loaded app.
		/// </summary>
		public static App Load()
		{
			var platform = new Platform();
			Device.PlatformServices = platform;
			DependencyService.RegisterSingleton<ISystemResourcesProvider>(platform);
			SizeUtils.ScreenWidth = 1920;
			SizeUtils.ScreenHeight = 1080;
			return new App();
		}

		public static IList<View> Tiles(App app) => ((StackLayout)((ContentPage)app.MainPage).Content).Children;

		/// <summary>
		/// Hands the app one key of the remote, as the launcher does.
		/// </summary>
		public static void Press(App app, string key)
		{
			var words = key.Split(' ');
			switch (words[0]) {
				case "focus":
					focused?.SetValueFromRenderer(VisualElement.IsFocusedPropertyKey, false);
					focused = Tiles(app)[int.Parse(words[1])].FindByName<Button>("ButtonFocusArea");
					focused.SetValueFromRenderer(VisualElement.IsFocusedPropertyKey, true);
					break;
				case "Return":
					if (words.Length > 1)
						app.OnLongPressed();
					else
						((IButtonController)focused).SendClicked();
					break;
				case "select":
					ContextPopup.Current.SelectedIndex = int.Parse(words[1]);
					break;
				case "XF86Back":
					if (ContextPopup.Current != null)
						ContextPopup.Current.Dismiss();
					else
						app.OnBackPressed();
					break;
				default:
					MessagingCenter.Send(app, "NavigationKeyPressed", key);
					break;
			}
		}

		static void Main()
		{
			var app = Load();
			string key;
			while ((key = Console.ReadLine()) != null) {
				Press(app, key);
				foreach (PanelButton tile in Tiles(app))
					Console.WriteLine($"{tile.ButtonTitle} {tile.PanelButtonState} {tile.TranslationX},{tile.TranslationY}");
			}
		}

		/// <summary>
		/// The platform: every animation runs to its end at once, on the calling thread, and every
		/// named font size is 14.
		/// </summary>
		class Platform : Ticker, IPlatformServices, ISystemResourcesProvider
		{
			public override bool SystemEnabled => false;
			public bool IsInvokeRequired => false;
			public string RuntimePlatform => Device.Tizen;
			public OSAppTheme RequestedTheme => OSAppTheme.Unspecified;

			public void BeginInvokeOnMainThread(Action action) => action();
			public Ticker CreateTicker() => this;
			public IResourceDictionary GetSystemResources() => new ResourceDictionary();
			public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes) => 14;
			public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();
			protected override void EnableTimer() { }
			protected override void DisableTimer() { }

			public string GetHash(string input) => throw new NotSupportedException();
			public string GetMD5Hash(string input) => throw new NotSupportedException();
			public Color GetNamedColor(string name) => throw new NotSupportedException();
			public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => throw new NotSupportedException();
			public IIsolatedStorageFile GetUserStoreForApplication() => throw new NotSupportedException();
			public void OpenUriAction(Uri uri) => throw new NotSupportedException();
			public void StartTimer(TimeSpan interval, Func<bool> callback) => throw new NotSupportedException();
			public void QuitApplication() => throw new NotSupportedException();
			public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => throw new NotSupportedException();
		}
	}
}
