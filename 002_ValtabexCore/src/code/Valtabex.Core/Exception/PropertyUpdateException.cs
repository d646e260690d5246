/*
 * Raised when a property still needs an update after its assigned handler has run. It keeps both
 * objects, and the handler appears in the message through its ToString.
 */
using Valtabex.Core.Model.Properties;
using Valtabex.Core.PropertyHandlers;
using System;

namespace Valtabex.Core.Exceptions
{
	public class PropertyUpdateException : System.Exception
	{
		public PropertyUpdateException(IProperty property, IPropertyHandler handler)
			: base($"Unexpected error. Property {property.Type} still requires update after executing assigned handler {handler}")
		{
			Property = property;
			Handler = handler;
		}

		public IProperty Property { get; }

		public IPropertyHandler Handler { get; }
	}
}
