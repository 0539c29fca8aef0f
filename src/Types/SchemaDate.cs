/*
 * Represents a calendar date with no time of day, built on SchemaCalendarBase. Every path that
 * stores a value drops the time: constructors rebuild myValue from its year, month and day, and
 * Assign does the same when copying from a SchemaDate or SchemaDateTime. Other sources, including
 * strings, go through Parse, which collapses whitespace and reads only the date part. A date can
 * widen to a SchemaDateTime at midnight, but asking it for a time part throws.
 */
namespace Dalnezo.Types
{
	using System;

	public class SchemaDate : SchemaCalendarBase
	{
		public SchemaDate()
		{
			// Rebuilding from year, month and day drops any time of day the base constructor left
			// in myValue.
			myValue = new DateTime(
				myValue.Year, myValue.Month, myValue.Day);
		}
		public SchemaDate(SchemaDate obj)
			: base(obj)
		{
			myValue = new DateTime(
				myValue.Year, myValue.Month, myValue.Day);
		}
		/// <summary>
		/// Only the year, month and day of newvalue are passed on, so its time of day is not
		/// carried over.
		/// </summary>
		public SchemaDate(DateTime newvalue)
			: base(
			newvalue.Year, newvalue.Month, newvalue.Day,
			0, 0, 0, 0, false, 0)
		{
		}

		public SchemaDate(int newyear, int newmonth, int newday)
			: base(newyear, newmonth, newday, 0,0,0,0, false, 0)
		{
			isEmpty = false;
			isNull = false;
		}

		public SchemaDate(String newvalue)
		{
			Parse(newvalue);
		}

		public SchemaDate(ISchemaType obj)
		{
			Assign(obj);
		}

		/// <summary>
		/// Parses string value into this object
		/// </summary>
		public void Parse(String s)
		{
			String sParse = SchemaString.normalize(SchemaString.WhitespaceFacet.Collapse, s);
			// A null result marks the object null and empty, and an empty string marks it empty
			// but not null; Reset runs first in both cases.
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
				if (!ParseDateTime(sParse, DateTimePart.Date))
					throw new StringParseException(sParse + " cannot be converted to a date value");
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
				Reset();
				isEmpty = true;
				SetNull(newvalue.IsNull());
			}
			else
			{
				isEmpty = false;
				isNull = false;
				// The time of day and any timezone of the source are dropped, leaving the timezone
				// state Missing.
				if (newvalue is SchemaDate)
				{
					DateTime Value = ((SchemaDate)newvalue).Value;
					myValue = new DateTime(
						Value.Year, Value.Month, Value.Day);
					eTZ = ETZ.Missing;
					offsetTZ = 0;
				}
				else if (newvalue is SchemaDateTime)
				{
					DateTime Value = ((SchemaDateTime)newvalue).Value;
					myValue = new DateTime(
						Value.Year, Value.Month, Value.Day);
					eTZ = ETZ.Missing;
					offsetTZ = 0;
				}
				else if (newvalue is SchemaString)
				{
					Parse(newvalue.ToString());
				}
				else
					try
					{
						// Parse failures from non-string types are rethrown as
						// TypesIncompatibleException, while the SchemaString branch above lets
						// StringParseException through.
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
			return ToDateString();
		}

		/// <summary>
		/// static now
		/// </summary>
		static public SchemaDate Now
		{
			get
			{
				System.DateTime now = System.DateTime.Now;
				return new SchemaDate(now.Year, now.Month, now.Day);
			}
		}

		/// <summary>
		/// Makes a copy of this object
		/// </summary>
		public override Object Clone()
		{
			return new SchemaDate(this);
		}

		/// <summary>
		/// returns the exact type
		/// </summary>
		public override ECalendarTypes CalendarType()
		{
			return ECalendarTypes.Date;
		}

		/// <summary>
		/// returns this object as DateTime value property
		/// </summary>
		public override SchemaDateTime DateTimeValue()
		{
			// Null is tested before empty so a null date gives a null dateTime rather than a plain
			// empty one.
			if (isNull)
			{
				SchemaDateTime result = new SchemaDateTime();
				result.SetNull(true);
				return result;
			}
			if (isEmpty)
				return new SchemaDateTime();
			return new SchemaDateTime(myValue.Year, myValue.Month, myValue.Day);
		}

		/// <summary>
		/// returns this object's date part as a SchemaDate object
		/// </summary>
		public override SchemaDate DateValue()
		{
			return (SchemaDate)Clone();
		}

		/// <summary>
		/// returns this object's time part as a SchemaTime object
		/// </summary>
		public override SchemaTime TimeValue()
		{
			throw new TypesIncompatibleException(this, new SchemaTime());
		}
	}
}
