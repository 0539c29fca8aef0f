namespace Dalnezo.Types
{
	using System;

	/// <summary>
	/// xs:duration value. It holds only the empty and null state: a date, a dateTime or a time
	/// cannot become a duration.
	/// </summary>
	public class SchemaDuration : ISchemaType, IComparable, ICloneable
	{
		protected bool isEmpty = true;
		protected bool isNull = false;

		public override String ToString()
		{
			return "";
		}

		/// <summary>
		/// Durations hold no value to order, so any two compare equal. Throws
		/// InvalidCastException if obj is not a SchemaDuration.
		/// </summary>
		public int CompareTo(object obj)
		{
			_ = (SchemaDuration)obj;
			return 0;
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
