/*
 * Field attribute that limits a type choice to types implementing InterfaceType. The check fails
 * at once if the base constraint rejects the type. Otherwise it compares every interface from
 * GetInterfaces, inherited ones included, with InterfaceType by exact equality.
 */
using System;

namespace TypeReferences
{
	[AttributeUsage(AttributeTargets.Field, AllowMultiple = false)]
	public sealed class ClassImplementsAttribute : ClassTypeConstraintAttribute
	{
		public ClassImplementsAttribute() { }

		public ClassImplementsAttribute(Type interfaceType)
		{
			InterfaceType = interfaceType;
		}

		public Type InterfaceType { get; private set; }

		public override bool IsConstraintSatisfied(Type type)
		{
			if (base.IsConstraintSatisfied(type))
				foreach (var implementedInterface in type.GetInterfaces())
					if (implementedInterface == InterfaceType)
						return true;

			return false;
		}
	}
}
