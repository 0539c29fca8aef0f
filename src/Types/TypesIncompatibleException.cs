namespace Dalnezo.Types
{
	using System;

	/// <summary>
	/// Thrown when a value cannot be taken by a value of another type.
	/// </summary>
	public class TypesIncompatibleException : Exception
	{
		public TypesIncompatibleException(ISchemaType given, ISchemaType target)
			: base(given.GetType().Name + " cannot be converted to " + target.GetType().Name)
		{
		}
	}
}
