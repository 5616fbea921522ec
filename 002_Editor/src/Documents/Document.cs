/*
 * Holds a document's title, body and data as three independent strings, each read and written only
 * through its own accessors, with no validation or conversion.
 */
namespace Documents
{
	internal class Document
	{
		public string Title
		{
			// NoInlining keeps each accessor a real call, so it shows up in stack traces and
			// profilers instead of being folded into its callers.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return title;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				title = value;
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public string GetBody()
		{
			return body;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void SetBody(string c)
		{
			body = c;
		}

		public string Data
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return data;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				data = value;
			}
		}

		/// <summary>
		/// Stays null until assigned, like body and data.
		/// </summary>
		private string title;

		private string body;

		private string data;
	}
}
