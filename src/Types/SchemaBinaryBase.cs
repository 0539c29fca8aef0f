namespace Dalnezo.Types
{
	using System;

	/// <summary>
	/// Base of the binary values: the decoded bytes.
	/// </summary>
	public abstract class SchemaBinaryBase : ISchemaTypeBinary, ISchemaType, IComparable, ICloneable
	{
		protected byte[] myValue = null;
		protected bool isEmpty = true;
		protected bool isNull = false;

		//---------------------------------------------------------------
		// Constructors

		public SchemaBinaryBase()
		{
		}

		/// <summary>
		/// The copy holds its own copy of the bytes.
		/// </summary>
		public SchemaBinaryBase(SchemaBinaryBase obj)
		{
			if (obj.myValue != null)
				myValue = (byte[])obj.myValue.Clone();
			isEmpty = obj.isEmpty;
			isNull = obj.isNull;
		}

		public SchemaBinaryBase(byte[] newvalue)
		{
			Value = newvalue;
		}

		/// <summary>
		/// Value property for access to wrapped value
		/// </summary>
		public byte[] Value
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
		public abstract void Parse(String newvalue);

		/// <summary>
		/// Assigns other value object to this object
		/// </summary>
		public void Assign(ISchemaType newvalue)
		{
			if (newvalue == null)
			{
				// Null implies empty.
				SetNull(true);
			}
			else if (newvalue.IsEmpty())
			{
				// Keeps the source's null state.
				SetEmpty(true);
				SetNull(newvalue.IsNull());
			}
			else if (newvalue is SchemaBinaryBase)
				Value = (byte[])((SchemaBinaryBase)newvalue).myValue.Clone();
			else if (newvalue is SchemaString)
				Parse(newvalue.ToString());
			else
				throw new TypesIncompatibleException(newvalue, this);
		}

		#region IComparable Members

		/// <summary>
		/// Compares byte by byte; where one value runs out first, it is the lesser.
		/// </summary>
		public int CompareTo(object obj)
		{
			return new ReadOnlySpan<byte>(myValue).SequenceCompareTo(
				((SchemaBinaryBase)obj).myValue);
		}

		#endregion
		#region ICloneable Members

		public abstract object Clone();

		#endregion
		#region ISchemaType Members

		/// <summary>
		/// returns true if this object is set
		/// </summary>
		public bool BoolValue()
		{
			return !isEmpty;
		}

		public bool IsEmpty()
		{
			return isEmpty;
		}

		/// <summary>
		/// Sets this object to empty; an empty value holds no bytes.
		/// </summary>
		public void SetEmpty(bool bIsEmpty)
		{
			isEmpty = bIsEmpty;
			if (bIsEmpty)
				myValue = null;
		}

		public bool IsNull()
		{
			return isNull;
		}

		/// <summary>
		/// Null implies empty.
		/// </summary>
		public void SetNull(bool bIsNull)
		{
			isNull = bIsNull;
			if (bIsNull)
				SetEmpty(true);
		}

		#endregion
		#region ISchemaTypeBinary Members

		public abstract EBinaryTypes BinaryType();

		#endregion
	}
}
