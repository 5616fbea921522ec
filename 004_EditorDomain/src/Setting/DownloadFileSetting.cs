/*
 * Holds one downloaded-file record, made of an account ID, a file path and a download time, as
 * plain get/set properties with no validation.
 */
using System;
using System.Runtime.CompilerServices;

namespace Editor.Domain.Setting
{
	public class DownloadFileSetting
	{
		private long accountId;

		/// <summary>
		/// Stays null until assigned, and the setter accepts null or empty strings unchanged.
		/// </summary>
		private string filePath;

		/// <summary>
		/// Reads as DateTime.MinValue until set.
		/// </summary>
		private DateTime downloadTime;

		public long AccountID
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return accountId;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				accountId = value;
			}
		}

		public string FilePath
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return filePath;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				filePath = value;
			}
		}

		public DateTime DownloadTime
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return downloadTime;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				downloadTime = value;
			}
		}

		/// <summary>
		/// Leaves every field at its default: 0, null and DateTime.MinValue.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DownloadFileSetting()
		{
		}
	}
}
