// Stand-in for ZendaTra.Alert, the phone's native dialog: Show prints the dialog and keeps it open
// until the host (or a test) answers it with Answer; the pressed button's handler then runs.
using System.Collections.Generic;
using UnityEngine;

namespace ZendaTra
{
	public class Alert
	{
		/// <summary>Dialogs shown and not yet answered, oldest first; the newest is on top.</summary>
		public static readonly List<Alert> Open = new List<Alert>();

		public string Title { get; private set; }
		public string Message { get; private set; }
		public AlertButton PositiveButton { get; private set; }
		public AlertButton NegativeButton { get; private set; }

		public Alert(string title, string message)
		{
			Title = title;
			Message = message;
		}

		public Alert SetPositiveButton(string title, System.Action handler)
		{
			PositiveButton = new AlertButton(title, handler);
			return this;
		}

		public Alert SetNegativeButton(string title, System.Action handler)
		{
			NegativeButton = new AlertButton(title, handler);
			return this;
		}

		public void Show()
		{
			Open.Add(this);
			Debug.Log("[dialog] " + Title + ": " + Message + " [" + (PositiveButton == null ? "" : PositiveButton.Title) +
				(NegativeButton == null ? "" : " / " + NegativeButton.Title) + "]");
		}

		/// <summary>Presses the positive (true) or negative (false) button of the dialog on top.</summary>
		public static bool Answer(bool positive)
		{
			if (Open.Count == 0) return false;
			Alert a = Open[Open.Count - 1];
			Open.RemoveAt(Open.Count - 1);
			AlertButton b = positive ? a.PositiveButton : a.NegativeButton;
			Debug.Log("[dialog] pressed " + (b == null ? "(none)" : b.Title));
			if (b != null && b.Handler != null) b.Handler();
			return true;
		}
	}
}
