/*
 * Adds sorting to a BindingList. When a bound control requests a sort, the wrapped List<T> is
 * reordered with the assigned Comparer. The requested property and direction are stored only so
 * they can be reported back. A Reset change event then makes bound controls reload.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace IsmsExplorer.UI.Common
{
	public class SortableBindingList<T> : BindingList<T>
	{
		private bool _isSorted;
		private ListSortDirection _sortDirection;
		private PropertyDescriptor _sortProperty;
		private IComparer<T> _comparer;

		#region Initialisation

		public IComparer<T> Comparer
		{
			get
			{
				return _comparer;
			}
			set
			{
				_comparer = value;
			}
		}

		public SortableBindingList(List<T> list)
			: base(list)
		{

		}

		#endregion

		/// <summary>
		/// The cast holds because the constructor only accepts a List&lt;T&gt;. The property and
		/// direction never affect the order, which comes wholly from Comparer; List.Sort uses the
		/// default comparer when it is null.
		/// </summary>
		protected override void ApplySortCore(PropertyDescriptor prop, ListSortDirection direction)
		{
			((List<T>)this.Items).Sort(this.Comparer);
			_sortDirection = direction;
			_sortProperty = prop;
			_isSorted = true;

			OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
		}

		/// <summary>
		/// Items keep their sorted order; only the reported sort state is cleared.
		/// </summary>
		protected override void RemoveSortCore()
		{
			_isSorted = false;
			_sortProperty = null;
		}

		protected override bool IsSortedCore
		{
			get
			{
				return _isSorted;
			}
		}

		protected override ListSortDirection SortDirectionCore
		{
			get
			{
				return _sortDirection;
			}
		}

		protected override PropertyDescriptor SortPropertyCore
		{
			get
			{
				return _sortProperty;
			}
		}

		protected override bool SupportsSortingCore
		{
			get
			{
				return true;
			}
		}

	}
}
