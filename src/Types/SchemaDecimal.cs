namespace Dalnezo.Types
{
	using System;
	using System.Globalization;

	/// <summary>
	/// Wraps the decimal type. 
	/// </summary>
	public class SchemaDecimal : ISchemaTypeNumber, ISchemaType, IComparable, ICloneable
	{
		/// <summary>
		/// Fields start as null and empty; each constructor then sets or clears them as needed.
		/// </summary>
		protected decimal myValue = 0;
		protected bool isEmpty = true;
		protected bool isNull = true;

		//---------------------------------------------------------------
		// Constructors

		public SchemaDecimal()
		{
			// A default instance is empty but not null.
			isNull = false;
		}
		public SchemaDecimal(SchemaDecimal obj)
		{
			myValue = obj.myValue;
			isEmpty = obj.isEmpty;
			isNull = obj.isNull;
		}

		public SchemaDecimal(decimal newvalue)
		{
			myValue = newvalue;
			isEmpty = false;
			isNull = false;
		}

		public SchemaDecimal(double newvalue)
		{
			// Throws OverflowException for NaN, infinity, or values outside the decimal range.
			myValue = (decimal)newvalue;
			isEmpty = false;
			isNull = false;
		}

		public SchemaDecimal(int newvalue)
		{
			myValue = newvalue;
			isEmpty = false;
			isNull = false;
		}

		public SchemaDecimal(String newvalue)
		{
			Parse(newvalue);
		}

		public SchemaDecimal(ISchemaType obj)
		{
			Assign(obj);
		}

		/// <summary>
		/// Value property for access to wrapped value 
		/// </summary>
		public decimal Value
		{
			get { return myValue; }
			set
			{
				myValue = value;
				isEmpty = false;
				isNull = false;
			}
		}

		/// <summary>
		/// Parses string value into this object
		/// </summary>
		public void Parse(String s)
		{
			String sParse = SchemaString.normalize(SchemaString.WhitespaceFacet.Collapse, s);
			// Null input marks the value null and empty; text that collapses to "" marks it empty
			// only.
			if (sParse == null || sParse == "")
			{
				myValue = 0;
				isEmpty = true;
				isNull = sParse == null;
			}
			else
			{
				try
				{
					// Invariant culture makes "." the decimal separator in every locale. An
					// OverflowException for out-of-range text is not wrapped and reaches the
					// caller as is.
					myValue = Convert.ToDecimal(
						sParse, CultureInfo.InvariantCulture);
					isEmpty = false;
					isNull = false;
				}
				catch (FormatException e)
				{
					throw new StringParseException(e);
				}
			}
		}

		/// <summary>
		/// Assigns other value object to this object
		/// </summary>
		public void Assign(ISchemaType newvalue)
		{
			// Null and empty sources are handled before the type check, so an empty value of any
			// type is accepted. A non-empty one must be numeric, text included, or
			// TypesIncompatibleException is thrown.
			if (newvalue == null)
			{
				SetNull(true);
				SetEmpty(true);
			}
			else if (newvalue.IsEmpty())
			{
				myValue = 0;
				isEmpty = true;
				// Keeps the source's null state, so an empty but non-null source gives an empty
				// but non-null result.
				SetNull(newvalue.IsNull());
			}
			else if (newvalue is ISchemaTypeNumber)
			{
				isEmpty = false;
				isNull = false;
				myValue = ((ISchemaTypeNumber)newvalue).DecimalValue();
			}
			else
				throw new TypesIncompatibleException(newvalue, this);
		}

		/// <summary>
		/// Converts this object to string
		/// </summary>
		public override String ToString()
		{
			if (isEmpty)
				return "";
			return myValue.ToString(FormatSpecifiers.DecimalNumberFormat, CultureInfo.InvariantCulture);
		}

		public override int GetHashCode()
		{
			// Hashes the value only, matching Equals, so empty, null and a set zero all hash
			// alike.
			return Value.GetHashCode();
		}

		public override bool Equals(object obj)
		{
			if (obj == null)
				return false;

			if (!(obj is SchemaDecimal))
				return false;

			// Flags are ignored here: an empty instance equals one holding 0.
			return Value == ((SchemaDecimal)obj).Value;
		}

		public static bool operator==(SchemaDecimal obj1, SchemaDecimal obj2)
		{
			if (((object) obj1  == null) && (null == (object) obj2))
				return true;

			if (((object) obj1  == null) || (null == (object) obj2))
				return false;

			return obj1.Value == obj2.Value;
		}

		public static bool operator!=(SchemaDecimal obj1, SchemaDecimal obj2)
		{
			if (((object) obj1  == null) && (null == (object) obj2))
				return false;
			
			if (((object) obj1  == null) || (null == (object) obj2))
				return true;

			return obj1.Value != obj2.Value;
		}

		#region IComparable Members

		public int CompareTo(object obj)
		{
			// Throws InvalidCastException if obj is not a SchemaDecimal, and
			// NullReferenceException if it is null.
			return Value.CompareTo(((SchemaDecimal) obj).Value);
		}

		#endregion
		#region ICloneable Members

		public object Clone()
		{
			return new SchemaDecimal(this);
		}

		#endregion
		#region ISchemaTypeBoolean Members

		/// <summary>
		/// returns decimal value as bool
		/// </summary>
		public bool BoolValue()
		{
			return myValue != 0;
		}

		#endregion
		#region ISchemaType Members
		
		/// <summary>
		/// returns if this object is empty
		/// </summary>
		public bool IsEmpty()
		{
			return isEmpty;
		}

		/// <summary>
		/// Sets this object to empty
		/// </summary>
		public void SetEmpty(bool bIsEmpty)
		{
			isEmpty = bIsEmpty;
			if (bIsEmpty)
				myValue = 0;
		}

		/// <summary>
		/// returns if this object is null
		/// </summary>
		public bool IsNull()
		{
			return isNull;
		}

		/// <summary>
		/// sets if this object is null
		/// </summary>
		public void SetNull(bool bIsNull)
		{
			// Null implies empty: setting null also resets the value to 0.
			isNull = bIsNull;
			if (bIsNull)
				SetEmpty(true);
		}

		#endregion
		#region ISchemaTypeNumber Members

		/// <summary>
		/// returns type exactness
		/// </summary>
		public ENumericTypes NumericType()
		{
			return ENumericTypes.ValueDecimal;
		}

		/// <summary>
		/// returns decimal value as int
		/// </summary>
		public int IntValue()
		{
			// Truncates toward zero: 2.9 gives 2 and -2.9 gives -2. Throws OverflowException
			// outside the int range.
			return (int)myValue;
		}

		/// <summary>
		/// returns decimal value as long
		/// </summary>
		public long LongValue()
		{
			return (long)myValue;
		}

		/// <summary>
		/// returns decimal value as double
		/// </summary>
		public double DoubleValue()
		{
			return Convert.ToDouble(myValue);
		}

		/// <summary>
		/// returns decimal value
		/// </summary>
		public decimal DecimalValue()
		{
			return myValue;
		}
		#endregion
	}
}
