/*
 * Holds one dialog button: a title paired with the action to run, both fixed once constructed.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

namespace ZendaTra
{
	public class AlertButton
	{
		public AlertButton(string title, System.Action handler)
		{
			Title = title;
			Handler = handler;
		}

		public string Title { get; private set; }
		public System.Action Handler { get; private set; }
	}
}
