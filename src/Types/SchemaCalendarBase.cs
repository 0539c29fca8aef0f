namespace Dalnezo.Types
{
	using System;
	using System.Globalization;
	using System.Text.RegularExpressions;

	/// <summary>
	/// Base of the calendar values: a DateTime and an optional timezone offset.
	/// </summary>
	public abstract class SchemaCalendarBase : ISchemaTypeCalendar, ISchemaType, IComparable, ICloneable
	{
		/// <summary>
		/// Missing: no timezone. Offset: offsetTZ minutes east of UTC, "Z" being 0.
		/// </summary>
		public enum ETZ
		{
			Missing,
			Offset
		}

		[Flags]
		public enum DateTimePart
		{
			Year = 1,
			Month = 2,
			Day = 4,
			Date = Year | Month | Day,
			Time = 8
		}

		protected DateTime myValue = new DateTime();
		protected ETZ eTZ = ETZ.Missing;
		protected int offsetTZ = 0;
		protected bool isEmpty = true;
		protected bool isNull = false;

		//---------------------------------------------------------------
		// Constructors

		public SchemaCalendarBase()
		{
		}

		public SchemaCalendarBase(SchemaCalendarBase obj)
		{
			myValue = obj.myValue;
			eTZ = obj.eTZ;
			offsetTZ = obj.offsetTZ;
			isEmpty = obj.isEmpty;
			isNull = obj.isNull;
		}

		public SchemaCalendarBase(DateTime newvalue)
		{
			Value = newvalue;
		}

		public SchemaCalendarBase(int newyear, int newmonth, int newday,
			int newhour, int newminute, int newsecond, double newpartsecond,
			bool hasTimezone, int newoffsetTZ)
		{
			Value = new DateTime(newyear, newmonth, newday, newhour, newminute, newsecond,
				(int)(newpartsecond * 1000));
			eTZ = hasTimezone ? ETZ.Offset : ETZ.Missing;
			offsetTZ = newoffsetTZ;
		}

		/// <summary>
		/// Value property for access to wrapped value
		/// </summary>
		public DateTime Value
		{
			get { return myValue; }
			set
			{
				myValue = value;
				isEmpty = false;
				isNull = false;
			}
		}

		public ETZ HasTimezone
		{
			get { return eTZ; }
		}

		/// <summary>
		/// Minutes east of UTC
		/// </summary>
		public int TimezoneOffset
		{
			get { return offsetTZ; }
		}

		/// <summary>
		/// Clears the value and the timezone; the flags are left to the caller.
		/// </summary>
		public void Reset()
		{
			myValue = new DateTime();
			eTZ = ETZ.Missing;
			offsetTZ = 0;
		}

		/// <summary>
		/// Reads the parts asked for (YYYY-MM-DD, hh:mm:ss with an optional fraction, joined by
		/// "T"), then an optional "Z" or +hh:mm / -hh:mm. A time alone takes today's date.
		/// Returns false for text that does not match or a day or time that does not exist.
		/// </summary>
		protected bool ParseDateTime(String s, DateTimePart part)
		{
			bool hasDate = (part & DateTimePart.Date) != 0;
			bool hasTime = (part & DateTimePart.Time) != 0;
			String pattern = "^";
			if (hasDate)
				pattern += "(?<y>[0-9]{4})-(?<mo>[0-9]{2})-(?<d>[0-9]{2})";
			if (hasDate && hasTime)
				pattern += "T";
			if (hasTime)
				pattern += "(?<h>[0-9]{2}):(?<mi>[0-9]{2}):(?<s>[0-9]{2})(\\.(?<f>[0-9]+))?";
			pattern += "(?<tz>Z|(?<sign>[+-])(?<tzh>[0-9]{2}):(?<tzm>[0-9]{2}))?$";

			Match m = Regex.Match(s, pattern);
			if (!m.Success)
				return false;

			DateTime now = DateTime.Now;
			try
			{
				// The fraction is truncated to whole milliseconds.
				myValue = new DateTime(
					hasDate ? Number(m, "y") : now.Year,
					hasDate ? Number(m, "mo") : now.Month,
					hasDate ? Number(m, "d") : now.Day,
					Number(m, "h"), Number(m, "mi"), Number(m, "s"),
					Number(m, "f", 3));
			}
			catch (ArgumentOutOfRangeException)
			{
				return false;
			}

			eTZ = m.Groups["tz"].Success ? ETZ.Offset : ETZ.Missing;
			offsetTZ = Number(m, "tzh") * 60 + Number(m, "tzm");
			if (m.Groups["sign"].Value == "-")
				offsetTZ = -offsetTZ;
			return true;
		}

		/// <summary>
		/// The number in a group, 0 when the group is missing. Given digits, only the first
		/// that many are read, padded with zeros.
		/// </summary>
		static int Number(Match m, String group, int digits = 0)
		{
			String text = m.Groups[group].Value;
			if (text.Length == 0)
				return 0;
			if (digits > 0)
				text = text.PadRight(digits, '0').Substring(0, digits);
			return Int32.Parse(text, CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// YYYY-MM-DD, without a timezone
		/// </summary>
		public String ToDateString()
		{
			return myValue.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// hh:mm:ss, the fraction without trailing zeros if there are milliseconds, then "Z",
		/// +hh:mm / -hh:mm or nothing.
		/// </summary>
		public String ToTimeString()
		{
			String sResult = myValue.ToString("HH:mm:ss", CultureInfo.InvariantCulture);
			if (myValue.Millisecond != 0)
				sResult += "." + myValue.Millisecond.ToString("000").TrimEnd('0');
			if (eTZ == ETZ.Offset)
			{
				if (offsetTZ == 0)
					sResult += "Z";
				else
					sResult += (offsetTZ < 0 ? "-" : "+")
						+ (Math.Abs(offsetTZ) / 60).ToString("00") + ":"
						+ (Math.Abs(offsetTZ) % 60).ToString("00");
			}
			return sResult;
		}

		#region IComparable Members

		/// <summary>
		/// Orders by instant: a value with an offset is taken less its offset.
		/// </summary>
		public int CompareTo(object obj)
		{
			SchemaCalendarBase other = (SchemaCalendarBase)obj;
			return myValue.AddMinutes(-offsetTZ).CompareTo(
				other.myValue.AddMinutes(-other.offsetTZ));
		}

		#endregion
		#region ICloneable Members

		public abstract object Clone();

		#endregion
		#region ISchemaType Members

		/// <summary>
		/// returns true if this object is set
		/// </summary>
		public bool BoolValue()
		{
			return !isEmpty;
		}

		public bool IsEmpty()
		{
			return isEmpty;
		}

		/// <summary>
		/// Sets this object to empty; an empty value is reset.
		/// </summary>
		public void SetEmpty(bool bIsEmpty)
		{
			isEmpty = bIsEmpty;
			if (bIsEmpty)
				Reset();
		}

		public bool IsNull()
		{
			return isNull;
		}

		/// <summary>
		/// Null implies empty.
		/// </summary>
		public void SetNull(bool bIsNull)
		{
			isNull = bIsNull;
			if (bIsNull)
				SetEmpty(true);
		}

		#endregion
		#region ISchemaTypeCalendar Members

		public abstract ECalendarTypes CalendarType();

		/// <summary>
		/// A date, a dateTime or a time cannot be read as a duration.
		/// </summary>
		public SchemaDuration DurationValue()
		{
			throw new TypesIncompatibleException(this, new SchemaDuration());
		}

		public abstract SchemaDateTime DateTimeValue();
		public abstract SchemaDate DateValue();
		public abstract SchemaTime TimeValue();

		#endregion
	}
}
