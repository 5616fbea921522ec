/*
 * Runs a fixed list of popup steps one after another, blocking the calling thread between them.
 * The static constructor fills the shared step list, and PopupBox hands that list to RunSteps.
 * RunSteps invokes each step's callback and then waits on the shared mResetEvent until SetManual
 * signals it. Each step must therefore lead to a SetManual call before the next step can start.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using AppLogging;
using PopupSequence;

namespace PopupSequence
{
	/// <summary>
	/// Holds the callback that RunSteps invokes for one step of the sequence.
	/// </summary>
	internal class PopupStep
	{
		private Action callback;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal Action GetCallback()
		{
			return callback;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void SetCallback(Action value)
		{
			callback = value;
		}
	}
}

namespace Pro.EditorBaiduEnterprise.Manager
{
	public class PopupManager
	{
		private static List<PopupStep> steps;

		/// <summary>
		/// Gate shared by RunSteps and SetManual; it is created lazily when the first step runs.
		/// </summary>
		public static ManualResetEvent mResetEvent;

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static List<PopupStep> GetSteps()
		{
			return steps;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void SetSteps(List<PopupStep> value)
		{
			steps = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void RunSteps(List<PopupStep> stepList)
		{
			try
			{
				foreach (PopupStep item in stepList)
				{
					if (mResetEvent == null)
					{
						mResetEvent = new ManualResetEvent(initialState: false);
					}
					else
					{
						// The event is reset before each callback so that a Set left over from the
						// previous step cannot let this step's wait pass early.
						mResetEvent.Reset();
					}
					item.GetCallback()();
					// Blocks until SetManual is called; a ManualResetEvent stays set once
					// signalled, which is why the loop resets it each time.
					mResetEvent.WaitOne();
				}
			}
			catch (Exception ex)
			{
				// An exception from any callback ends the loop, so the remaining steps are
				// skipped.
				LogProvider.Log.Print.Error("", ex);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		static PopupManager()
		{
			// The order of addition is the order RunSteps runs them: guided, ad check, then add
			// account.
			SetSteps(new List<PopupStep>());
			PopupStep guidedStep = new PopupStep();
			guidedStep.SetCallback(ShowNewGuidedStep);
			GetSteps().Add(guidedStep);
			PopupStep adCheckStep = new PopupStep();
			adCheckStep.SetCallback(ShowOpenScreenAdCheckStep);
			GetSteps().Add(adCheckStep);
			PopupStep addAccountStep = new PopupStep();
			addAccountStep.SetCallback(ShowAddAccountStep);
			GetSteps().Add(addAccountStep);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void ShowNewGuidedStep()
		{
			try
			{
				MianManager.ShowNewGuided();
			}
			catch (Exception ex)
			{
				LogProvider.Log.Print.Error(MessageStrings.cMv8S6vS1b(17426), ex);
				// Releasing the wait here lets the sequence move on to the next step even though
				// this step failed.
				SetManual();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void ShowOpenScreenAdCheckStep()
		{
			try
			{
				MianManager.ShowOpenScreenADCheck();
			}
			catch (Exception ex)
			{
				LogProvider.Log.Print.Error("", ex);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void ShowAddAccountStep()
		{
			try
			{
				MianManager.ShowAddAccount();
			}
			catch (Exception ex)
			{
				LogProvider.Log.Print.Error(MessageStrings.cMv8S6vS1b(17448), ex);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void PopupBox()
		{
			try
			{
				if (GetSteps() != null)
				{
					RunSteps(GetSteps());
				}
			}
			catch (Exception ex)
			{
				LogProvider.Log.Print.Error(MessageStrings.cMv8S6vS1b(17472), ex);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void SetManual()
		{
			// Signals the event RunSteps waits on, letting the next step begin.
			mResetEvent.Set();
		}
	}
}
