/*
 * Represents a time of day, optionally with a timezone offset, stored in a DateTime whose date
 * part is today's local date at the moment the value is built or assigned. Parse collapses
 * whitespace and reads only the time part; Assign copies hour through millisecond plus the
 * timezone state from a SchemaDateTime or SchemaTime and parses the string form of anything else.
 * Asking for a date or dateTime always throws, since no date is kept.
 */
namespace Dalnezo.Types
{
	using System;

	public class SchemaTime : SchemaCalendarBase
	{
		public SchemaTime()
		{
		}
		public SchemaTime(SchemaTime obj)
			: base(obj)
		{
		}
		public SchemaTime(DateTime newvalue)
			: base(newvalue)
		{
		}

		public SchemaTime(int newhour,
			int newminute,
			int newsecond,
			double newpartsecond,
			int newoffsetTZ)
		{
			// The date part comes from the local clock, so equal times built on different days
			// hold different myValue dates.
			DateTime now = System.DateTime.Now;
			// newpartsecond is truncated to milliseconds, so 0.9999 gives 999.
			myValue = new DateTime(
				now.Year, now.Month, now.Day,
				newhour, newminute, newsecond, (int)(newpartsecond*1000));

			eTZ = ETZ.Offset;
			offsetTZ = newoffsetTZ;
			isEmpty = false;
		}

		public SchemaTime(int newhour,
			int newminute,
			int newsecond,
			double newpartsecond)
		{
			DateTime now = System.DateTime.Now;
			myValue = new DateTime(
				now.Year, now.Month, now.Day,
				newhour, newminute, newsecond, (int)(newpartsecond * 1000));

			eTZ = ETZ.Missing;
			offsetTZ = 0;
			isEmpty = false;
		}

		public SchemaTime(int newhour, int newminute, int newsecond)
		{
			DateTime now = System.DateTime.Now;
			myValue = new DateTime(
				now.Year, now.Month, now.Day,
				newhour, newminute, newsecond);

			eTZ = ETZ.Missing;
			offsetTZ = 0;
			isEmpty = false;
		}

		public SchemaTime(String newvalue)
		{
			Parse(newvalue);
		}

		public SchemaTime(ISchemaType obj)
		{
			Assign(obj);
		}

		/// <summary>
		/// Parses string value into this object
		/// </summary>
		public void Parse(String s)
		{
			String sParse = SchemaString.normalize(SchemaString.WhitespaceFacet.Collapse, s);
			// Null input marks the object null and empty, an empty string only empty; Reset runs
			// first in both cases.
			if (sParse == null)
			{
				Reset();
				isEmpty = true;
				isNull = true;
			}
			else if (sParse.Length == 0)
			{
				Reset();
				isEmpty = true;
				isNull = false;
			}
			else
			{
				if (!ParseDateTime(sParse, DateTimePart.Time))
					throw new StringParseException(sParse + " cannot be converted to a time value");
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
				SetEmpty(true);
				SetNull(true);
			}
			else if (newvalue.IsEmpty())
			{
				// Reset runs before the empty flag is set, then the source's null state is copied.
				Reset();
				SetEmpty(true);
				SetNull(newvalue.IsNull());
			}
			else
			{
				isEmpty = false;
				isNull = false;
				if (newvalue is SchemaDateTime)
				{
					// Only the time of the source is kept; its date is replaced by today's.
					DateTime now = System.DateTime.Now;
					DateTime Value = ((SchemaDateTime)newvalue).Value;
					myValue = new DateTime(
						now.Year, now.Month, now.Day,
						Value.Hour, Value.Minute, Value.Second,
						Value.Millisecond);

					eTZ = ((SchemaDateTime)newvalue).HasTimezone;
					offsetTZ = ((SchemaDateTime)newvalue).TimezoneOffset;
				}
				else if (newvalue is SchemaTime)
				{
					DateTime now = System.DateTime.Now;
					DateTime Value = ((SchemaTime)newvalue).Value;
					myValue = new DateTime(
						now.Year, now.Month, now.Day,
						Value.Hour, Value.Minute, Value.Second,
						Value.Millisecond);

					eTZ = ((SchemaTime)newvalue).HasTimezone;
					offsetTZ = ((SchemaTime)newvalue).offsetTZ;
				}
				else if (newvalue is SchemaString)
					Parse(newvalue.ToString());
				else
					try
					{
						// Parse failures from types other than SchemaString are rethrown as
						// TypesIncompatibleException.
						Parse(newvalue.ToString());
					}
					catch (StringParseException)
					{
						throw new TypesIncompatibleException(newvalue, this);
					}
			}
		}

		public override String ToString()
		{
			if (isEmpty)
				return "";
			return ToTimeString();
		}

		/// <summary>
		/// static now
		/// </summary>
		static public SchemaTime Now
		{
			get
			{
				System.DateTime now = System.DateTime.Now;
				// Milliseconds are passed as a fraction: 250 ms becomes 0.25 and is scaled back to
				// 250 by the constructor.
				return new SchemaTime(
					now.Hour, now.Minute, now.Second,
					now.Millisecond/1000.0);
			}
		}

		/// <summary>
		/// Makes a copy of this object
		/// </summary>
		public override Object Clone()
		{
			return new SchemaTime(this);
		}

		/// <summary>
		/// returns the exact type
		/// </summary>
		public override ECalendarTypes CalendarType()
		{
			return ECalendarTypes.Time;
		}

		/// <summary>
		/// returns this object as DateTime value property
		/// </summary>
		public override SchemaDateTime DateTimeValue()
		{
			// A time holds no meaningful date, so converting to a dateTime or date throws.
			throw new TypesIncompatibleException(this, new SchemaDateTime());
		}

		/// <summary>
		/// returns this object's date part as a SchemaDate object
		/// </summary>
		public override SchemaDate DateValue()
		{
			throw new TypesIncompatibleException(this, new SchemaDate());
		}

		/// <summary>
		/// Returns this object as a SchemaTime object
		/// </summary>
		public override SchemaTime TimeValue()
		{
			return (SchemaTime)Clone();
		}
	}
}
