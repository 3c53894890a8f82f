// Stand-in for the Tizen.Xamarin.Forms.Extension package, which no registry serves here: its
// ContextPopup, which the TV draws natively, is kept as plain state, with the popup on screen in
// ContextPopup.Current for the launcher stand-in to choose from or dismiss.
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;

namespace Tizen.Xamarin.Forms.Extension
{
	public enum ContextPopupOrientation
	{
		VERTICAL
	}

	public enum ContextPopupDirection
	{
		UP,
		LEFT,
		RIGHT,
		DOWN
	}

	/// <summary>
	/// The order of the sides the native popup tries to open on.
	/// </summary>
	public class ContextPopupDirectionPriorities
	{
		public ContextPopupDirectionPriorities(ContextPopupDirection first, ContextPopupDirection second, ContextPopupDirection third, ContextPopupDirection fourth)
		{
		}
	}

	public class ContextPopupItem
	{
		public ContextPopupItem(string label)
		{
			Label = label;
		}

		public string Label { get; }
	}

	/// <summary>
	/// A popup of items shown beside a view.
	/// </summary>
	public class ContextPopup
	{
		int selectedIndex = -1;

		/// <summary>
		/// The popup on screen, null when none is.
		/// </summary>
		public static ContextPopup Current { get; private set; }

		public bool IsAutoHidingEnabled { get; set; }
		public ContextPopupOrientation Orientation { get; set; }
		public ContextPopupDirectionPriorities DirectionPriorities { get; set; }
		public IList<ContextPopupItem> Items { get; } = new List<ContextPopupItem>();

		/// <summary>
		/// The chosen item, -1 until one is chosen.
		/// </summary>
		public int SelectedIndex
		{
			get => selectedIndex;
			set
			{
				selectedIndex = value;
				SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
			}
		}

		public event EventHandler SelectedIndexChanged;
		public event EventHandler Dismissed;

		public void Show(View anchor, double x, double y)
		{
			Console.WriteLine("popup: " + string.Join(" / ", Items.Select(item => item.Label)));
			Current = this;
		}

		public void Dismiss()
		{
			Current = null;
			Dismissed?.Invoke(this, EventArgs.Empty);
		}
	}
}
