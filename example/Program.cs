/*
 * Prints one value of each type, each built from text, next to a conversion to another type or a
 * number. Each string concatenation takes the value's text form from its ToString.
 */
namespace Dalnezo.Types.Example
{
	using System;
	using System.Text;

	/// <summary>
	/// Builds a value of each type from text, converts and prints them.
	/// </summary>
	class Program
	{
		static void Main()
		{
			SchemaDecimal price = new SchemaDecimal(" 12.50 ");
			Console.WriteLine("decimal:      " + price + " (as int " + price.IntValue() + ")");

			SchemaDate date = new SchemaDate("2024-02-29");
			Console.WriteLine("date:         " + date + " -> dateTime " + date.DateTimeValue());

			SchemaDateTime dateTime = new SchemaDateTime("2024-02-29T13:45:30.5+01:00");
			Console.WriteLine("dateTime:     " + dateTime + " -> date " + dateTime.DateValue()
				+ ", time " + dateTime.TimeValue());

			// CompareTo orders by instant and subtracts each offset: 13:45:30 at offset 0 is set
			// against 13:45:30.5 at +60 minutes, which counts as 12:45:30.5.
			SchemaTime time = new SchemaTime(new SchemaString("13:45:30Z"));
			Console.WriteLine("time:         " + time + ", before the dateTime's time: "
				+ (time.CompareTo(dateTime.TimeValue()) < 0));

			// The text has no trailing "=" padding, yet the tests show it decodes and prints back
			// with "==" added.
			SchemaBase64Binary binary = new SchemaBase64Binary("SGVsbG8sIFdvcmxkIQ");
			Console.WriteLine("base64Binary: " + binary + " -> \"" + Encoding.ASCII.GetString(binary.Value) + "\"");
		}
	}
}
