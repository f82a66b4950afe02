// Stand-in for Telerik UI for WinForms, written from this project's callers.
using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Telerik.WinControls.UI
{
    /// <summary>
    /// The views bind Text, Value and SelectedValue straight to their view models. They rely on a
    /// change the view model signals (INotifyPropertyChanged) reaching the controls bound to it,
    /// and on a value the binding itself puts into a control not being written back to the view
    /// model, as on .NET Framework. Mono's Binding does neither, so the bound editors and lists
    /// do both here. The lists and grids also get past two ways Mono's BindingSource differs
    /// (CurrentOf, RaiseMissedCurrentChanged).
    /// </summary>
    internal static class BoundValueRefresh
    {
        public static void Follow(Control control)
        {
            control.DataBindings.CollectionChanged += (sender, e) =>
            {
                Binding binding = e.Element as Binding;
                INotifyPropertyChanged source = binding == null ? null : binding.DataSource as INotifyPropertyChanged;
                if (e.Action == CollectionChangeAction.Add && source != null)
                {
                    source.PropertyChanged += (s, args) =>
                    {
                        if (!control.IsDisposed && control.DataBindings.Cast<Binding>().Contains(binding))
                            WithoutWriteBack(control, binding.ReadValue);
                    };
                }
            };
        }

        /// <summary>
        /// Mono's BindingSource raises PositionChanged but not CurrentChanged when a change of its
        /// list moves the position (the first item added, the last one gone), so view models
        /// that follow the current item on CurrentChanged miss it; .NET raises both. A grid bound
        /// to the source calls this on PositionChanged with the item it last saw as current, and
        /// it raises CurrentChanged if the current item is now another one. While Mono's position
        /// still lags behind a new list (-1 with items present) it waits.
        /// </summary>
        public static void RaiseMissedCurrentChanged(BindingSource source, object lastCurrent)
        {
            var position = source.Position;
            if ((position < 0 ? source.Count == 0 : position < source.Count)
                && !ReferenceEquals(CurrentOf(source), lastCurrent))
            {
                typeof(BindingSource).GetMethod("OnCurrentChanged", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(source, new object[] { EventArgs.Empty });
            }
        }

        /// <summary>
        /// The source's current item, or null. While Mono's source takes in a new list its
        /// position can be -1 with items present, and Current then throws.
        /// </summary>
        public static object CurrentOf(BindingSource source)
        {
            var position = source.Position;
            return position >= 0 && position < source.Count ? source[position] : null;
        }

        /// <summary>
        /// Runs a push of values into the control (Mono pushes every binding again when the
        /// control's handle is created) with the bindings' writes to the source held back.
        /// </summary>
        public static void WithoutWriteBack(Control control, Action push)
        {
            Binding[] bindings = control.DataBindings.Cast<Binding>().ToArray();
            DataSourceUpdateMode[] modes = bindings.Select(b => b.DataSourceUpdateMode).ToArray();
            foreach (Binding binding in bindings)
                binding.DataSourceUpdateMode = DataSourceUpdateMode.Never;
            try
            {
                push();
            }
            finally
            {
                for (int i = 0; i < bindings.Length; i++)
                    bindings[i].DataSourceUpdateMode = modes[i];
            }
        }
    }
}
