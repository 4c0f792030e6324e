/*
 * Field attribute that limits a type choice to strict subclasses of BaseType. A type passes only
 * if the base constraint accepts it, it is assignable to BaseType and it is not BaseType itself.
 */
using System;

namespace TypeReferences
{
	[AttributeUsage(AttributeTargets.Field, AllowMultiple = false)]
	public sealed class ClassExtendsAttribute : ClassTypeConstraintAttribute
	{
		public ClassExtendsAttribute() { }

		public ClassExtendsAttribute(Type baseType)
		{
			BaseType = baseType;
		}

		public Type BaseType { get; private set; }

		public override bool IsConstraintSatisfied(Type type)
		{
			return (base.IsConstraintSatisfied(type) && BaseType.IsAssignableFrom(type) && type != BaseType);
		}
	}
}
