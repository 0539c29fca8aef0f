namespace Dalnezo.Types
{
	using System;

	/// <summary>
	/// Format strings for writing values in their schema text form.
	/// </summary>
	public class FormatSpecifiers
	{
		/// <summary>
		/// Plain digits with "." and no trailing zeros; 28 places hold every decimal's scale.
		/// </summary>
		public const String DecimalNumberFormat = "0.############################";
	}
}
