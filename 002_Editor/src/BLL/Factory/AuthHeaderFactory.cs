/*
 * Builds API authentication headers from a stored account looked up by its ID, with one overload
 * taking a long and one taking a string. Both return null instead of throwing: on a zero or empty
 * ID, when no account is found, or when the lookup fails, which is logged. The header is made from
 * the account's Aid and AToken with an empty third argument.
 */
using App.Logging;
using Privonex.MainSDK.V2.MyModels.User;
using System;
using System.Runtime.CompilerServices;

namespace Editor.BLL.Factory
{
	/// <summary>
	/// Auth Header API輔助工廠
	/// </summary>
	public class AuthHeaderFactory
	{
		/// <summary>
		/// 回傳Auth Header model 可直接傳給API HttpRequest使用
		/// </summary>
		/// <param name="aID">指定AID</param>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Privonex.qh360api.Common.APIAuthHeader GetAuthHeaderByID(long aID)
		{
			// Zero is treated as no account, so no lookup is made.
			if (aID == 0)
				return null;

			try
			{
				var aPasswordInfo = AccountManager.GetAccountByID(aID);

				if (aPasswordInfo != null)
					return new Privonex.qh360api.Common.APIAuthHeader(aPasswordInfo.Aid, aPasswordInfo.AToken, "");
				else
					return null;
			}
			catch (Exception e)
			{
				LogContext.GetLogger().Print.Error(e);
				return null;
			}
		}

		/// <summary>
		/// 回傳Auth Header model 可直接傳給API HttpRequest使用
		/// </summary>
		/// <param name="aID">指定AID</param>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Privonex.qh360api.Common.APIAuthHeader GetAuthHeaderByID(string aID)
		{
			if (string.IsNullOrEmpty(aID))
				return null;

			try
			{
				// The string is converted with MyConvert.ToLong and then goes through the same
				// lookup as the long overload.
				var aPasswordInfo = AccountManager.GetAccountByID(Pro.Common.MyConvert.ToLong(aID));

				if (aPasswordInfo != null)
					return new Privonex.qh360api.Common.APIAuthHeader(aPasswordInfo.Aid, aPasswordInfo.AToken, "");
				else
					return null;
			}
			catch (Exception e)
			{
				// An exception from conversion or lookup is logged and turned into null, so
				// callers must check for null.
				LogContext.GetLogger().Print.Error(e);
				return null;
			}
		}
	}
}
