// Stand-in for Telerik UI for WinForms, written from this project's callers.
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace Telerik.WinControls.UI
{
    /// <summary>
    /// The views bind Text, Value and SelectedValue straight to their view models. They rely on a
    /// change the view model signals (INotifyPropertyChanged) reaching the controls bound to it,
    /// and on a value the binding itself puts into a control not being written back to the view
    /// model, as on .NET Framework. Mono's Binding does neither, so the bound editors and lists
    /// do both here.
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
