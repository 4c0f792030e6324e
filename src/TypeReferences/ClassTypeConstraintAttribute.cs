/*
 * Base of the field attributes that limit which class a ClassTypeReference may name.
 */
using System;
using UnityEngine;

namespace TypeReferences
{
	public abstract class ClassTypeConstraintAttribute : PropertyAttribute
	{
		public virtual bool IsConstraintSatisfied(Type type)
		{
			return type != null;
		}
	}
}
