/*
 * Represents a date with a time of day and an optional timezone offset, built on
 * SchemaCalendarBase. Constructors set myValue either through the DateTime constructor, which
 * rejects out-of-range fields, or by adding each part to the zero DateTime, which lets extra units
 * roll over. Parse needs year, month, day and time; Assign copies another SchemaDateTime field by
 * field, widens a SchemaDate to midnight and parses the string form of anything else. DateValue
 * and TimeValue split the value, keeping null and empty states.
 */
namespace Dalnezo.Types
{
	using System;

	public class SchemaDateTime : SchemaCalendarBase
	{
		public SchemaDateTime()
		{
		}
		public SchemaDateTime(SchemaDateTime obj)
			: base(obj)
		{
		}

		public SchemaDateTime(DateTime Value)
			: base(Value)
		{
		}

		/// <summary>
		/// Constructor for all gregorian parts, with Timezone offset
		/// </summary>
		public SchemaDateTime(int newyear,
			int newmonth,
			int newday,
			int newhour,
			int newminute,
			int newsecond,
			double newpartsecond,
			int newoffsetTZ)
		{
			// Fractional seconds are truncated to whole milliseconds, so 0.2505 becomes 250;
			// invalid fields make the DateTime constructor throw ArgumentOutOfRangeException.
			myValue = new DateTime(newyear, newmonth, newday, newhour, newminute, newsecond,
				(int)(newpartsecond * 1000));
			eTZ = ETZ.Offset;
			offsetTZ = newoffsetTZ;
			isEmpty = false;
			isNull = false;
		}

		/// <summary>
		/// Constructor for gregorian ISO8601 week parts
		/// </summary>
		public SchemaDateTime(int newyear,
			int newweek,
			int newhour,
			int newminute,
			int newsecond,
			double newpartsecond)
		{
			// Counts from the zero DateTime: adding newyear - 1 years lands on the first day of
			// newyear, then newweek * 7 days are added, so newweek 2 lands 14 days later.
			myValue = new DateTime();
			myValue = myValue.AddYears(newyear - 1);
			myValue = myValue.AddDays(newweek * 7);
			myValue = myValue.AddHours(newhour);
			myValue = myValue.AddMinutes(newminute);
			myValue = myValue.AddSeconds(newsecond);
			myValue = myValue.AddMilliseconds((int)(newpartsecond * 1000));

			eTZ = ETZ.Missing;
			offsetTZ = 0;

			isEmpty = false;
			isNull = false;
		}

		/// <summary>
		/// Constructor for all gregorian parts, missing Timezone
		/// </summary>
		public SchemaDateTime(int newyear,
			int newmonth,
			int newday,
			int newhour,
			int newminute,
			int newsecond,
			double newpartsecond)
		{
			// Adding parts one by one lets overflow carry: day 31 of month 2 rolls into month 3,
			// and hour 25 into the next day, instead of throwing.
			myValue = new DateTime();
			myValue = myValue.AddYears(newyear - 1);
			myValue = myValue.AddMonths(newmonth - 1);
			myValue = myValue.AddDays(newday - 1);
			myValue = myValue.AddHours(newhour);
			myValue = myValue.AddMinutes(newminute);
			myValue = myValue.AddSeconds(newsecond);
			myValue = myValue.AddMilliseconds((int)(newpartsecond * 1000));

			eTZ = ETZ.Missing;
			offsetTZ = 0;

			isEmpty = false;
			isNull = false;
		}

		public SchemaDateTime(int newyear,
			int newmonth,
			int newday)
		{
			myValue = new DateTime(newyear, newmonth, newday);
			eTZ = ETZ.Missing;
			offsetTZ = 0;
			isEmpty = false;
			isNull = false;
		}

		public SchemaDateTime(String newvalue)
		{
			Parse(newvalue);
		}

		public SchemaDateTime(ISchemaType obj)
		{
			Assign(obj);
		}

		/// <summary>
		/// Parses string value into this object
		/// </summary>
		public void Parse(String s)
		{
			String sParse = SchemaString.normalize(SchemaString.WhitespaceFacet.Collapse, s);
			// Null or empty input only updates the flags and leaves myValue as it was.
			if (sParse == null)
			{
				isEmpty = true;
				isNull = true;
			}
			else if (sParse.Length == 0)
			{
				isEmpty = true;
				isNull = false;
			}
			else
			{
				if (!ParseDateTime(sParse, DateTimePart.Year | DateTimePart.Month
					| DateTimePart.Day | DateTimePart.Time))
					throw new StringParseException(sParse + " cannot be converted to a dateTime value");
				isEmpty = false;
				isNull = false;
			}
		}

		/// <summary>
		/// Assigns other value object to this object
		/// </summary>
		public void Assign(ISchemaType newvalue)
		{
			if (newvalue == null)
			{
				SetNull(true);
				SetEmpty(true);
			}
			else if (newvalue.IsEmpty())
			{
				// The current local time is stored before marking the object empty, and the null
				// flag follows the source.
				Value = DateTime.Now;
				isEmpty = true;
				SetNull(newvalue.IsNull());
			}
			else if (newvalue is SchemaDateTime)
			{
				SchemaDateTime dateTime = (SchemaDateTime)newvalue;
				// A direct field copy keeps the source's timezone state and offset unchanged.
				myValue = dateTime.myValue;
				eTZ = dateTime.eTZ;
				offsetTZ = dateTime.offsetTZ;
				isEmpty = dateTime.isEmpty;
				isNull = dateTime.isNull;
			}
			else if (newvalue is SchemaDate)
			{
				DateTime otherDate = ((SchemaDate)newvalue).Value;
				myValue = new DateTime(
					otherDate.Year,
					otherDate.Month,
					otherDate.Day,
					0, 0, 0);
				eTZ = ETZ.Missing;
				offsetTZ = 0;
				isEmpty = newvalue.IsEmpty();
				isNull = newvalue.IsNull();
			}
			else
			{
				try
				{
					Parse(newvalue.ToString());
				}
				catch (StringParseException)
				{
					// A failed parse of another type's string is reported as a type mismatch.
					throw new TypesIncompatibleException(newvalue, this);
				}
			}
		}

		public override String ToString()
		{
			if (isEmpty)
				return "";
			return ToDateString() + "T" + ToTimeString();
		}

		/// <summary>
		/// Static now 
		/// </summary>
		static public SchemaDateTime Now
		{
			get
			{
				return new SchemaDateTime(DateTime.Now);
			}
		}

		/// <summary>
		/// Makes a copy of this object
		/// </summary>
		public override object Clone()
		{
			return new SchemaDateTime(this);
		}

		/// <summary>
		/// returns the exact type
		/// </summary>
		public override ECalendarTypes CalendarType()
		{
			return ECalendarTypes.DateTime;
		}

		/// <summary>
		/// returns this object as DateTime value property
		/// </summary>
		public override SchemaDateTime DateTimeValue()
		{
			return (SchemaDateTime)Clone();
		}

		/// <summary>
		/// returns this object's date part as a SchemaDate object
		/// </summary>
		public override SchemaDate DateValue()
		{
			// Null is checked first so the null state carries over to the returned date.
			if (isNull)
			{
				SchemaDate result = new SchemaDate();
				result.SetNull(true);
				return result;
			}
			if (isEmpty)
				return new SchemaDate();
			return new SchemaDate(myValue.Year, myValue.Month, myValue.Day);
		}

		/// <summary>
		/// returns this object's time part as a SchemaTime object
		/// </summary>
		public override SchemaTime TimeValue()
		{
			if (isNull)
			{
				SchemaTime result = new SchemaTime();
				result.SetNull(true);
				return result;
			}
			if (isEmpty)
				return new SchemaTime();

			// Milliseconds go over as a fraction of a second, e.g. 250 becomes 0.25, which the
			// SchemaTime constructor scales back to 250; the offset is passed only when eTZ is
			// Offset.
			if (eTZ == ETZ.Offset)
				return new SchemaTime(
					myValue.Hour,
					myValue.Minute,
					myValue.Second,
					myValue.Millisecond/1000.0,
					offsetTZ);
			return new SchemaTime(
				myValue.Hour,
				myValue.Minute,
				myValue.Second,
				myValue.Millisecond/1000.0);
		}
	}
}
