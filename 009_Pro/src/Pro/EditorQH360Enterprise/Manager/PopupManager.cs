/*
 * Shows three startup popups one after another, pausing between them for an outside signal. The
 * static constructor queues the guided popup, the open-screen ad check and the add-account popup,
 * in that order. PopupBox walks this queue through RunPopups, which calls each callback and then
 * blocks the calling thread on mResetEvent until SetManual sets it. Each Show method logs and
 * swallows its own exceptions, so a failing popup still leaves the loop waiting for its signal.
 */
using Popups;
using Diagnostics;
using Resources2;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;

namespace Pro.EditorQH360Enterprise.Manager
{
	public class PopupManager
	{
		private static List<PopupEntry> popupEntries;

		/// <summary>
		/// Gate shared by RunPopups and SetManual, created on the first pass of the loop.
		/// </summary>
		public static ManualResetEvent mResetEvent;

		[MethodImpl(MethodImplOptions.NoInlining)]
		static PopupManager()
		{
			popupEntries = new List<PopupEntry>();
			PopupEntry guidedEntry = new PopupEntry();
			guidedEntry.SetCallback(ShowGuidedPopup);
			popupEntries.Add(guidedEntry);
			PopupEntry openScreenAdEntry = new PopupEntry();
			openScreenAdEntry.SetCallback(ShowOpenScreenAdPopup);
			popupEntries.Add(openScreenAdEntry);
			PopupEntry addAccountEntry = new PopupEntry();
			addAccountEntry.SetCallback(ShowAddAccountPopup);
			popupEntries.Add(addAccountEntry);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void RunPopups(List<PopupEntry> list)
		{
			try
			{
				foreach (PopupEntry item in list)
				{
					if (mResetEvent == null)
					{
						mResetEvent = new ManualResetEvent(initialState: false);
					}
					else
					{
						// Reset before each popup so that a Set left over from the previous popup
						// cannot let this WaitOne return at once.
						mResetEvent.Reset();
					}
					item.GetCallback()();
					mResetEvent.WaitOne();
				}
			}
			catch (Exception ex)
			{
				// Reached only when something outside the callbacks throws; the remaining popups
				// are then skipped.
				AppLog.Log.Print.Error("", ex);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void ShowGuidedPopup()
		{
			try
			{
				MianManager.ShowNewGuided();
			}
			catch (Exception ex)
			{
				AppLog.Log.Print.Error(Resources2.StringTable.UEYV8xkk1s(17738), ex);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void ShowOpenScreenAdPopup()
		{
			try
			{
				MianManager.ShowOpenScreenADCheck();
			}
			catch (Exception ex)
			{
				AppLog.Log.Print.Error("", ex);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void ShowAddAccountPopup()
		{
			try
			{
				MianManager.ShowAddAccount();
			}
			catch (Exception ex)
			{
				AppLog.Log.Print.Error(Resources2.StringTable.UEYV8xkk1s(17760), ex);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void PopupBox()
		{
			try
			{
				if (popupEntries != null)
				{
					RunPopups(popupEntries);
				}
			}
			catch (Exception ex)
			{
				AppLog.Log.Print.Error(Resources2.StringTable.UEYV8xkk1s(17784), ex);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void SetManual()
		{
			// Lets the waiting RunPopups loop move on to the next queued popup.
			mResetEvent.Set();
		}

		/// <summary>
		/// 登录已失效: the sign-in of the session has run out; the user signs in again.
		/// </summary>
		public static void ShowTipsMsgForPastInvalidation()
		{
			Pro.ExControls.Windows.MessageDialog.Show("登录已失效，请重新登录。", "提示");
		}

		/// <summary>
		/// 登录失败
		/// </summary>
		public static void ShowLoginFailedMsg()
		{
			Pro.ExControls.Windows.MessageDialog.Show("登录失败，请重试。", "提示");
		}
	}
}
