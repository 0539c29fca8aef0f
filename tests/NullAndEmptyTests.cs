/*
 * Checks, for one value of each type, how the empty and null flags interact. Setting empty clears
 * the printed text, setting null also sets empty, and clearing null does not bring a value back.
 */
namespace Dalnezo.Types.Tests
{
	using System;
	using System.Collections.Generic;
	using Xunit;

	public class NullAndEmptyTests
	{
		public static IEnumerable<object[]> SetValues()
		{
			yield return new object[] { new SchemaDecimal("1.5") };
			yield return new object[] { new SchemaDate("2024-02-29") };
			yield return new object[] { new SchemaDateTime("2024-02-29T13:45:30Z") };
			yield return new object[] { new SchemaTime("13:45:30") };
			yield return new object[] { new SchemaBase64Binary("SGVsbG8=") };
		}

		[Theory]
		[MemberData(nameof(SetValues))]
		public void NullImpliesEmptyAndEmptyPrintsNothing(ISchemaType value)
		{
			Assert.False(value.IsEmpty());
			Assert.True(value.BoolValue());

			value.SetEmpty(true);
			Assert.True(value.IsEmpty());
			Assert.False(value.IsNull());
			Assert.Equal("", value.ToString());

			value.SetNull(true);
			Assert.True(value.IsNull());
			Assert.True(value.IsEmpty());
			Assert.False(value.BoolValue());
			Assert.Equal("", value.ToString());

			// SetNull(false) resets only the null flag, so the value stays empty and still prints
			// nothing.
			value.SetNull(false);
			Assert.False(value.IsNull());
			Assert.True(value.IsEmpty());
		}
	}
}
