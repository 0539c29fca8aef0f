namespace Dalnezo.Types
{
	using System;

	/// <summary>
	/// Thrown when text is not the lexical form of the type it is parsed into.
	/// </summary>
	public class StringParseException : Exception
	{
		public StringParseException(String message)
			: base(message)
		{
		}

		public StringParseException(FormatException inner)
			: base(inner.Message, inner)
		{
		}
	}
}
