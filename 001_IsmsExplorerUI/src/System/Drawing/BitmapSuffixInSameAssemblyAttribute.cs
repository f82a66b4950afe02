/*
 * Declares an assembly-level attribute that carries no data and has no settable members.
 */
using System;

namespace System.Drawing
{
	[global::System.AttributeUsage(global::System.AttributeTargets.Assembly)]
	class BitmapSuffixInSameAssemblyAttribute : System.Attribute
	{
		public BitmapSuffixInSameAssemblyAttribute()
		{ }
	}
}
