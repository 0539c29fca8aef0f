namespace Dalnezo.Types
{
	using System;
	using System.Text.RegularExpressions;

	/// <summary>
	/// xs:string value, and the whitespace normalization that the other types parse with.
	/// </summary>
	public class SchemaString : ISchemaType, IComparable, ICloneable
	{
		public enum WhitespaceFacet
		{
			Collapse
		}

		protected String myValue = "";
		protected bool isEmpty = true;
		protected bool isNull = true;

		/// <summary>
		/// Null text gives a null value, "" an empty one.
		/// </summary>
		public SchemaString(String newvalue)
		{
			myValue = newvalue == null ? "" : newvalue;
			isEmpty = myValue.Length == 0;
			isNull = newvalue == null;
		}

		/// <summary>
		/// Collapse turns tabs, CR and LF into spaces, runs of spaces into one, and drops spaces
		/// at both ends. Null stays null.
		/// </summary>
		public static String normalize(WhitespaceFacet facet, String s)
		{
			if (s == null)
				return null;
			return Regex.Replace(s, "[ \t\r\n]+", " ").Trim(' ');
		}

		public override String ToString()
		{
			return myValue;
		}

		public int CompareTo(object obj)
		{
			return String.CompareOrdinal(myValue, ((SchemaString)obj).myValue);
		}

		public object Clone()
		{
			return MemberwiseClone();
		}

		public bool BoolValue()
		{
			return !isEmpty;
		}

		public bool IsEmpty()
		{
			return isEmpty;
		}

		public void SetEmpty(bool bIsEmpty)
		{
			isEmpty = bIsEmpty;
			if (bIsEmpty)
				myValue = "";
		}

		public bool IsNull()
		{
			return isNull;
		}

		public void SetNull(bool bIsNull)
		{
			isNull = bIsNull;
			if (bIsNull)
				SetEmpty(true);
		}
	}
}
