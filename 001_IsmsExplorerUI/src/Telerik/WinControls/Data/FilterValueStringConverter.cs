/*
 * Converts filter values to and from strings with the thread's current culture switched to the
 * invariant culture. Anything in the base StringConverter that reads the thread culture therefore
 * sees the invariant one. Each method restores the saved culture in a finally block, even when
 * conversion throws.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.Data;
using Telerik.Data.Expressions;
using System.Threading;

namespace Telerik.WinControls.Data
{
	public class FilterValueStringConverter : StringConverter
	{
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			CultureInfo tempCulture = System.Threading.Thread.CurrentThread.CurrentCulture;
			object result = null;
			try
			{
				// Only the thread culture changes here; the culture argument still reaches the
				// base call unchanged.
				System.Threading.Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
				result = base.ConvertTo(context, culture, value, destinationType);
			}
			finally
			{
				System.Threading.Thread.CurrentThread.CurrentCulture = tempCulture;
			}
			return result;
		}

		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			CultureInfo tempCulture = System.Threading.Thread.CurrentThread.CurrentCulture;
			object result = null;
			try
			{
				System.Threading.Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
				// This follows the same save, switch and restore pattern as ConvertTo, so parsing
				// and formatting see the same culture.
				result = base.ConvertFrom(context, culture, value);
			}
			finally
			{
				System.Threading.Thread.CurrentThread.CurrentCulture = tempCulture;
			}
			return result;
		}
	}
}
