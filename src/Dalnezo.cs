/*
 * Declares contracts for schema values: a base interface with null and empty flags plus comparison
 * and cloning, and three specialisations for numbers, calendar values and binary data, each
 * reporting its kind through an enum.
 */
using System;

namespace Dalnezo
{	
	namespace Types
	{
        public interface ISchemaType : System.IComparable, System.ICloneable
        {
            bool BoolValue();
            /// <summary>
            /// Empty and null are two separate flags, each with its own getter and setter.
            /// </summary>
            bool IsEmpty();
            void SetEmpty(bool bIsEmpty);
            bool IsNull();
            void SetNull(bool bIsNull);
        }

        public interface ISchemaTypeNumber : ISchemaType
        {
            ENumericTypes NumericType();
            int IntValue();
            long LongValue();
            double DoubleValue();
            decimal DecimalValue();
        }

        public interface ISchemaTypeCalendar : ISchemaType
        {
            ECalendarTypes CalendarType();
            SchemaDuration DurationValue();
            SchemaDateTime DateTimeValue();
            SchemaDate DateValue();
            SchemaTime TimeValue();
        }

        public interface ISchemaTypeBinary : ISchemaType
        {
            EBinaryTypes BinaryType();
        }

        public enum ENumericTypes
        {
            /// <summary>
            /// ValueDecimal is the only named numeric kind declared.
            /// </summary>
            ValueDecimal
        }

        public enum ECalendarTypes
        {
            DateTime,
            Date,
            Time
        }

        public enum EBinaryTypes
        {
            Base64
        }
    }
}
