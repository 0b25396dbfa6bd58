/*
 * A static event bus. AddListener stores a (receiver, event type, optional tag, callback) entry.
 * SendEvent calls, in registration order, every callback whose type matches, whose entry is not
 * flagged and whose receiver Unity object still exists. Removal has two steps: the RemoveListenr
 * overloads only flag entries Dirty, and RemoveListenrInternal later purges flagged entries and
 * entries with destroyed receivers, but only while no dispatch is running. This lets a callback
 * unsubscribe itself or others during a dispatch without shifting list indices under the loop.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace RENLAVO
{
	public class DDEvent
	{
		/// <summary>
		/// One registration; Dirty marks it as removed but not yet taken out of the list.
		/// </summary>
		class _EventData{
			public _EventData(GameEventType type, UnityEngine.Object receiver, string eventName, DDEventCallback callback){
				EventType = type;
				Receiver = receiver; 
				EventName = eventName;
				Callback = callback;
				Dirty = false;
			}

			public GameEventType EventType{ get ; set ; }
			public UnityEngine.Object Receiver{ get; set; }
			public string EventName{ get; set; }
			public DDEventCallback Callback{ get; set; }
			public bool Dirty{ get ; set ; }
		}


		private static List<_EventData> mCallbacks = new List<_EventData>();

		/// <summary>
		/// True only inside the SendEvent loop; while it is set, purging is skipped so that list
		/// indices stay valid.
		/// </summary>
		private static bool mSending = false;

		private static void RemoveListenrInternal(){
			if (!mSending) {
				for (int i = 0; i < mCallbacks.Count; ++i) {
					// The bool test of a Unity object is false once the object is destroyed, so
					// entries whose receivers are gone are purged too.
					if (mCallbacks [i].Dirty || !mCallbacks [i].Receiver) {
						mCallbacks.RemoveAt (i);
						// Steps back because RemoveAt shifts the next entry into slot i.
						--i;
					}
				}
			}
		}

		// 移除监听者
		public static void RemoveListenr(UnityEngine.Object receiver){
			for (int i = 0; i < mCallbacks.Count; ++i) {
				if (mCallbacks[i].Receiver == receiver) {
					mCallbacks [i].Dirty = true;
				}
			}
			RemoveListenrInternal ();
		}

		public static void RemoveListenr(UnityEngine.Object receiver, GameEventType type){
			for (int i = 0; i < mCallbacks.Count; ++i) {
				if (mCallbacks[i].Receiver == receiver && mCallbacks[i].EventType == type) {
					mCallbacks [i].Dirty = true;
				}
			}
			RemoveListenrInternal ();
		}

		public static void RemoveListenr(UnityEngine.Object receiver, string tag){
			for (int i = 0; i < mCallbacks.Count; ++i) {
				// Entries added without a tag have a null EventName, so a null tag matches them.
				if (mCallbacks[i].Receiver == receiver && mCallbacks[i].EventName == tag) {
					mCallbacks [i].Dirty = true;
				}
			}
			RemoveListenrInternal ();
		}

		// 添加监听
		public static void AddListener(UnityEngine.Object receiver, GameEventType type, DDEventCallback callback, string tag=null){
			// Purges first so stale entries don't pile up. Adding the same receiver and type twice
			// keeps both entries, and the callback then runs twice per event.
			RemoveListenrInternal ();
			var d = new _EventData (type, receiver, tag, callback);
			mCallbacks.Add (d);
		}


		public static void SendEvent(GameEventType type, object data=null){

			// Outside play mode, events are dropped without calling anyone.
			if (!UnityEngine.Application.isPlaying) {
				return;
			}
			RemoveListenrInternal ();
			mSending = true;
			// Count is read on every pass, so a listener added by a callback is dispatched in this
			// same pass if its type matches.
			for (int i = 0; i < mCallbacks.Count; ++i) {
				var d = mCallbacks [i];
				if(d.Receiver){
					if (d.EventType == type && !d.Dirty) {
						d.Callback (data);
					}
				}else{
					// Flags the destroyed receiver's entries; they are removed later, because
					// mSending is still true here and the purge is skipped.
					RemoveListenr (d.Receiver);
				}

			}
			mSending = false;
		}

	}
}
