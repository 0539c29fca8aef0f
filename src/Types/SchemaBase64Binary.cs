/*
 * Holds binary data written as base64 text. Parse keeps only letters, digits, '+' and '/', pads
 * the kept text with '=' to a multiple of four characters and decodes it into myValue, clearing
 * the empty and null flags. ToString encodes myValue again and breaks the output into lines of 76
 * characters.
 */
namespace Dalnezo.Types
{
	using System;

	/// <summary>
	/// Summary description for SchemaBase64Binary.
	/// </summary>
	public class SchemaBase64Binary : SchemaBinaryBase
	{
		public SchemaBase64Binary()
		{
		}
		public SchemaBase64Binary(SchemaBase64Binary obj)
			: base(obj)
		{
		}
		public SchemaBase64Binary(byte[] Value)
			: base(Value)
		{
		}
		public SchemaBase64Binary(String newvalue)
		{
			Parse(newvalue);
		}
		public SchemaBase64Binary(ISchemaType obj)
		{
			Assign(obj);
		}

		public override void Parse(String newvalue)
		{
			string sBase64 = "";
			for (int i = 0; i < newvalue.Length; i++)
			{
				char c = newvalue[i];
				if (Char.IsLetterOrDigit(c) || c == '+' || c == '/')
					sBase64 += c;
			}
			int l = sBase64.Length % 4;
			// Example: 6 kept characters give l = 2, and the loop appends '=' for l = 2 and 3,
			// making 8 characters.
			for (; l != 0 && l < 4; l++)
				sBase64 += "=";
			myValue = Convert.FromBase64String(
				sBase64);
			isEmpty = false;
			isNull = false;
		}

		public override String ToString()
		{
			if (isEmpty || myValue == null)
				return "";

			String sResult = Convert.ToBase64String(myValue);
            for (int n=76; n < sResult.Length; n+=77)
                sResult = sResult.Substring(0, n) + "\n" + sResult.Substring(n, sResult.Length - n); 

			return sResult;
		}

		public override object Clone()
		{
			return new SchemaBase64Binary(this);
		}

		public override EBinaryTypes BinaryType()
		{
			return EBinaryTypes.Base64;
		}
	}
}
