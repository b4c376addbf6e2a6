// Stand-in for UnityEngine's script attributes (the engine is not available here): SerializeField
// (Instantiate copies such a field) and HideInInspector (no effect without an editor).
using System;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute
	{
	}
}
