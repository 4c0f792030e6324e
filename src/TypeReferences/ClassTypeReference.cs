/*
 * Serializable reference to a class, kept as its assembly-qualified name and usable as a Type.
 */
using System;
using UnityEngine;

namespace TypeReferences
{
	[Serializable]
	public sealed class ClassTypeReference
	{
		[SerializeField]
		private string classRef;

		public ClassTypeReference() { }

		public ClassTypeReference(Type type)
		{
			classRef = type.AssemblyQualifiedName;
		}

		public static implicit operator Type(ClassTypeReference typeReference)
		{
			return Type.GetType(typeReference.classRef);
		}
	}
}
