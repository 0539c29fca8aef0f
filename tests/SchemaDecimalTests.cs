/*
 * Tests SchemaDecimal: parsing text with collapsed whitespace, printing without trailing zeros,
 * reading as other numbers, ordering and equality, and assigning, emptying and cloning.
 */
namespace Dalnezo.Types.Tests
{
	using System;
	using Xunit;

	public class SchemaDecimalTests
	{
		[Fact]
		public void ParsesTextAndWritesItBack()
		{
			// Surrounding spaces are dropped. Trailing zeros vanish because DecimalNumberFormat
			// has only optional digits after the point.
			Assert.Equal("12.5", new SchemaDecimal(" 12.50 ").ToString());
			SchemaDecimal d = new SchemaDecimal();
			d.Parse("100");
			Assert.Equal("100", d.ToString());
			// A value with many places prints back in full, since the format allows up to 28
			// places after the point.
			d.Parse("-0.000000000000000000000000001");
			Assert.Equal("-0.000000000000000000000000001", d.ToString());

			// Empty text gives an empty but not null value, and null text gives a null one.
			// Exponent notation is rejected.
			SchemaDecimal empty = new SchemaDecimal("");
			Assert.True(empty.IsEmpty());
			Assert.False(empty.IsNull());
			Assert.True(new SchemaDecimal((String)null).IsNull());
			Assert.Throws<StringParseException>(() => new SchemaDecimal("abc"));
			Assert.Throws<StringParseException>(() => new SchemaDecimal("1e5"));
		}

		[Fact]
		public void ReadsAsNumbers()
		{
			SchemaDecimal d = new SchemaDecimal("-2.9");
			// IntValue and LongValue truncate toward zero, so -2.9 gives -2 and not -3.
			Assert.Equal(-2, d.IntValue());
			Assert.Equal(-2L, d.LongValue());
			Assert.Equal(-2.9, d.DoubleValue());
			Assert.Equal(-2.9m, d.DecimalValue());
			Assert.True(d.BoolValue());
			// BoolValue is false for zero.
			Assert.False(new SchemaDecimal(0).BoolValue());
			Assert.Equal(ENumericTypes.ValueDecimal, d.NumericType());
		}

		[Fact]
		public void Compares()
		{
			SchemaDecimal a = new SchemaDecimal("1.50");
			SchemaDecimal b = new SchemaDecimal(1.5);
			SchemaDecimal c = new SchemaDecimal(2);
			// "1.50", "1.5" and the double 1.5 compare equal and hash alike, because decimal scale
			// does not change its value.
			Assert.Equal(0, a.CompareTo(b));
			Assert.True(a.CompareTo(c) < 0);
			Assert.True(a.Equals(b));
			Assert.False(a.Equals(c));
			Assert.True(a == b);
			Assert.True(a != c);
			Assert.False(a == null);
			Assert.Equal(a.GetHashCode(), b.GetHashCode());
		}

		[Fact]
		public void AssignsAndClones()
		{
			SchemaDecimal d = new SchemaDecimal(new SchemaDecimal(7));
			Assert.Equal("7", d.ToString());

			// Assigning an empty value empties without nulling, and assigning null sets null. A
			// date cannot be assigned to a decimal.
			d.Assign(new SchemaDecimal(""));
			Assert.True(d.IsEmpty());
			Assert.False(d.IsNull());
			d.Assign(null);
			Assert.True(d.IsNull());
			Assert.Throws<TypesIncompatibleException>(() => d.Assign(new SchemaDate("2024-02-29")));

			// Clones keep the empty and null flags.
			SchemaDecimal emptyClone = (SchemaDecimal)new SchemaDecimal("").Clone();
			Assert.Equal("", emptyClone.ToString());
			Assert.False(emptyClone.IsNull());
			Assert.True(((SchemaDecimal)new SchemaDecimal((String)null).Clone()).IsNull());
		}
	}
}
