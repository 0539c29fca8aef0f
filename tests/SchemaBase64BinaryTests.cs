/*
 * Tests SchemaBase64Binary. It decodes text and writes it back in padded lines, and it takes
 * values from bytes, other binaries and strings. It also orders byte by byte and rejects bad text
 * and non-binary types.
 */
namespace Dalnezo.Types.Tests
{
	using System;
	using System.Text;
	using Xunit;

	public class SchemaBase64BinaryTests
	{
		[Fact]
		public void DecodesTextAndWritesItBack()
		{
			SchemaBase64Binary binary = new SchemaBase64Binary("SGVsbG8sIFdvcmxkIQ");
			Assert.Equal("Hello, World!", Encoding.ASCII.GetString(binary.Value));
			Assert.Equal("SGVsbG8sIFdvcmxkIQ==", binary.ToString());
			// Spaces and line breaks inside the text are ignored when decoding, so this yields the
			// same bytes as the unpadded form.
			Assert.Equal(binary.Value, new SchemaBase64Binary(" SGVsbG8s\r\nIFdvcmxk IQ== ").Value);
			Assert.Equal(EBinaryTypes.Base64, binary.BinaryType());

			byte[] bytes = new byte[150];
			// 150 bytes encode to 200 characters, written as lines of 76, 76 and 48 joined by
			// '\n'. Joining the lines decodes back to the same bytes.
			String[] lines = new SchemaBase64Binary(bytes).ToString().Split('\n');
			Assert.Equal(new[] { 76, 76, 48 }, Array.ConvertAll(lines, line => line.Length));
			Assert.Equal(bytes, new SchemaBase64Binary(String.Concat(lines)).Value);
		}

		[Fact]
		public void AssignsAndClonesOwnCopies()
		{
			SchemaBase64Binary source = new SchemaBase64Binary(new byte[] { 1, 2, 3 });
			SchemaBase64Binary assigned = new SchemaBase64Binary(source);
			SchemaBase64Binary converted = new SchemaBase64Binary((ISchemaType)source);
			SchemaBase64Binary clone = (SchemaBase64Binary)source.Clone();
			// Changing the source's array after copying shows that each copy holds its own bytes.
			source.Value[0] = 9;
			Assert.Equal(new byte[] { 1, 2, 3 }, assigned.Value);
			Assert.Equal(new byte[] { 1, 2, 3 }, converted.Value);
			Assert.Equal(new byte[] { 1, 2, 3 }, clone.Value);

			Assert.Equal("AQID", new SchemaBase64Binary(new SchemaString("AQID")).ToString());
			SchemaBase64Binary empty = new SchemaBase64Binary(new SchemaString(""));
			Assert.True(empty.IsEmpty());
			Assert.False(empty.IsNull());
			Assert.True(new SchemaBase64Binary((ISchemaType)null).IsNull());
		}

		[Fact]
		public void ComparesByteByByte()
		{
			SchemaBase64Binary a = new SchemaBase64Binary(new byte[] { 1, 2 });
			Assert.True(a.CompareTo(new SchemaBase64Binary(new byte[] { 1, 3 })) < 0);
			Assert.True(a.CompareTo(new SchemaBase64Binary(new byte[] { 1 })) > 0);
			Assert.Equal(0, a.CompareTo(new SchemaBase64Binary("AQI=")));
		}

		[Fact]
		public void RejectsBadTextAndOtherTypes()
		{
			// Five characters is no valid encoded length and throws FormatException itself. A
			// decimal is neither binary nor string, so it is incompatible.
			Assert.Throws<FormatException>(() => new SchemaBase64Binary("SGVsb"));
			Assert.Throws<TypesIncompatibleException>(() => new SchemaBase64Binary(new SchemaDecimal(1)));
		}
	}
}
