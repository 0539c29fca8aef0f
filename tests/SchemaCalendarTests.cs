/*
 * Tests the date, dateTime and time types: parsing with whitespace and timezones, printing,
 * conversion among the three and from strings, ordering by instant, and rejecting text whose parts
 * do not fit the type.
 */
namespace Dalnezo.Types.Tests
{
	using System;
	using Xunit;

	public class SchemaCalendarTests
	{
		[Fact]
		public void Date()
		{
			// Tabs, spaces and line breaks around the text are collapsed away before parsing.
			SchemaDate date = new SchemaDate(" \t2024-02-29\n");
			Assert.Equal("2024-02-29", date.ToString());
			Assert.Equal(SchemaCalendarBase.ETZ.Missing, date.HasTimezone);
			// "Z" sets an offset of zero minutes, while no suffix leaves the timezone missing.
			SchemaDate utc = new SchemaDate("2024-02-29Z");
			Assert.Equal(SchemaCalendarBase.ETZ.Offset, utc.HasTimezone);
			Assert.Equal(0, utc.TimezoneOffset);

			// A date becomes a dateTime at midnight, with nothing after the seconds.
			Assert.Equal("2024-02-29T00:00:00", date.DateTimeValue().ToString());
			Assert.Throws<TypesIncompatibleException>(() => date.TimeValue());
			Assert.Throws<TypesIncompatibleException>(() => date.DurationValue());
			Assert.Equal(ECalendarTypes.Date, date.CalendarType());
		}

		[Fact]
		public void DateTime()
		{
			SchemaDateTime dateTime = new SchemaDateTime("2024-02-29T13:45:30.5+01:00");
			Assert.Equal("2024-02-29T13:45:30.5+01:00", dateTime.ToString());
			Assert.Equal(60, dateTime.TimezoneOffset);
			Assert.Equal("2024-02-29", dateTime.DateValue().ToString());
			Assert.Equal("13:45:30.5+01:00", dateTime.TimeValue().ToString());
			// The fraction 0500 is cut to its first three digits, 050, which is 50 milliseconds.
			// Trimming trailing zeros prints this as .05. The offset -01:30 is stored as -90
			// minutes.
			Assert.Equal("2024-02-29T13:45:30.05-01:30", new SchemaDateTime("2024-02-29T13:45:30.0500-01:30").ToString());

			// 0.25 seconds becomes 250 milliseconds, printed as .25, and -90 minutes prints as
			// -01:30.
			Assert.Equal("2024-02-29T13:45:30.25-01:30", new SchemaDateTime(2024, 2, 29, 13, 45, 30, 0.25, -90).ToString());
			// Hour 24 is accepted here and rolls over to midnight of the next day, across the
			// month end.
			Assert.Equal("2020-02-01T00:00:00", new SchemaDateTime(2020, 1, 31, 24, 0, 0, 0).ToString());
			// Years below 1000 print with four digits, padded with zeros.
			Assert.Equal("0002-01-08T01:02:03.5", new SchemaDateTime(2, 1, 1, 2, 3, 0.5).ToString());
		}

		[Fact]
		public void Time()
		{
			SchemaTime time = new SchemaTime("13:45:30Z");
			Assert.Equal("13:45:30Z", time.ToString());
			// A time parsed alone takes today's date.
			Assert.Equal(System.DateTime.Today, time.Value.Date);
			SchemaTime copy = time.TimeValue();
			// TimeValue on a time returns a new object with the same text.
			Assert.NotSame(time, copy);
			Assert.Equal("13:45:30Z", copy.ToString());
			// A time has no date of its own to give, so both of these conversions throw.
			Assert.Throws<TypesIncompatibleException>(() => time.DateValue());
			Assert.Throws<TypesIncompatibleException>(() => time.DateTimeValue());
		}

		[Fact]
		public void ConvertsBetweenCalendarTypesAndFromText()
		{
			SchemaDateTime dateTime = new SchemaDateTime("2024-02-29T13:45:30+01:00");
			Assert.Equal("2024-02-29", new SchemaDate(dateTime).ToString());
			Assert.Equal("13:45:30+01:00", new SchemaTime(dateTime).ToString());
			Assert.Equal("13:45:30+01:00", new SchemaTime(new SchemaTime(dateTime)).ToString());
			Assert.Equal("2024-02-29T00:00:00", new SchemaDateTime(new SchemaDate("2024-02-29")).ToString());
			Assert.Equal(dateTime.ToString(), new SchemaDateTime(dateTime).ToString());

			Assert.Equal("2024-02-29", new SchemaDate(new SchemaString("2024-02-29")).ToString());
			Assert.Equal("13:45:30", new SchemaTime(new SchemaString(" 13:45:30 ")).ToString());
			Assert.Equal("2024-02-29T13:45:30Z", new SchemaDateTime(new SchemaString("2024-02-29T13:45:30Z")).ToString());
			// A null string yields a null date.
			Assert.True(new SchemaDate(new SchemaString(null)).IsNull());

			// Text with the wrong parts for the type throws StringParseException. A calendar value
			// that lacks the needed parts throws TypesIncompatibleException.
			Assert.Throws<StringParseException>(() => new SchemaDate(new SchemaString("13:45:30")));
			Assert.Throws<StringParseException>(() => new SchemaTime(new SchemaString("2024-02-29")));
			Assert.Throws<TypesIncompatibleException>(() => new SchemaDate(new SchemaTime("13:45:30")));
			Assert.Throws<TypesIncompatibleException>(() => new SchemaTime(new SchemaDate("2024-02-29")));
			Assert.Throws<TypesIncompatibleException>(() => new SchemaDateTime(new SchemaDecimal(5)));
		}

		[Fact]
		public void ComparesInstants()
		{
			SchemaDateTime withOffset = new SchemaDateTime("2024-02-29T13:00:00+01:00");
			// Each offset is subtracted: 13:00 at +60 minutes is 12:00, equal to 12:00Z. A value
			// without a timezone counts as offset 0, so 12:30 is later.
			Assert.Equal(0, withOffset.CompareTo(new SchemaDateTime("2024-02-29T12:00:00Z")));
			Assert.True(withOffset.CompareTo(new SchemaDateTime("2024-02-29T12:30:00")) < 0);
			// 10:00 at -180 minutes is taken as 13:00, which is after 12:00. Both values take
			// today's date.
			Assert.True(new SchemaTime("10:00:00-03:00").CompareTo(new SchemaTime("12:00:00")) > 0);
		}

		/// <summary>
		/// 2023-02-29 has the right shape but is no real day. It throws the same exception as text
		/// that is no date at all.
		/// </summary>
		[Theory]
		[InlineData("2023-02-29")]
		[InlineData("x")]
		[InlineData("13:45:30")]
		public void RejectsTextThatIsNoDate(String text)
		{
			Assert.Throws<StringParseException>(() => new SchemaDate(text));
		}

		[Fact]
		public void RejectsTextThatIsNoDateTime()
		{
			// Seconds are required; hh:mm alone does not match.
			Assert.Throws<StringParseException>(() => new SchemaDateTime("2024-02-29T13:45"));
		}

		/// <summary>
		/// Hour 25 fits the two-digit pattern but fails when the DateTime is built. A date alone
		/// lacks the time part.
		/// </summary>
		[Theory]
		[InlineData("25:00:00")]
		[InlineData("2024-02-29")]
		public void RejectsTextThatIsNoTime(String text)
		{
			Assert.Throws<StringParseException>(() => new SchemaTime(text));
		}
	}
}
