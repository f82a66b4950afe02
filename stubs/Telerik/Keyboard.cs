// Stand-in for Telerik UI for WinForms, written from this project's callers
// (001_IsmsExplorerUI/src); built on System.Windows.Forms.
// Keyboard bindings of a RadForm: MainView binds Ctrl+O to the Click of its Open item.

using System;
using System.Collections.ObjectModel;
using System.Windows.Forms;

namespace Telerik.WinControls.Keyboard
{
    /// <summary>Runs Command on CommandContext when the form sees the Chord's keys.</summary>
    public class InputBinding
    {
        public Chord Chord { get; set; }

        public Telerik.WinControls.Elements.ClickCommand Command { get; set; }

        public object CommandContext { get; set; }
    }

    /// <summary>A key combination written as text, e.g. "Ctrl+O".</summary>
    public class Chord
    {
        public ChordModifier ChordModifier { get; set; }

        /// <summary>Modifier names (Ctrl, Alt, Shift) and a key name joined by '+'.</summary>
        public string Keys { get; set; }

        /// <summary>The keys as System.Windows.Forms key data (key code plus modifiers).</summary>
        internal System.Windows.Forms.Keys KeyData
        {
            get
            {
                var result = System.Windows.Forms.Keys.None;
                foreach (var part in (Keys ?? string.Empty).Split('+'))
                {
                    var name = part.Trim();
                    if (name.Equals("Ctrl", StringComparison.OrdinalIgnoreCase))
                        result |= System.Windows.Forms.Keys.Control;
                    else if (name.Equals("Alt", StringComparison.OrdinalIgnoreCase))
                        result |= System.Windows.Forms.Keys.Alt;
                    else if (name.Equals("Shift", StringComparison.OrdinalIgnoreCase))
                        result |= System.Windows.Forms.Keys.Shift;
                    else if (name.Length > 0)
                        result |= (System.Windows.Forms.Keys)Enum.Parse(typeof(System.Windows.Forms.Keys), name, true);
                }
                if (ChordModifier != null)
                {
                    if (ChordModifier.ControlModifier) result |= System.Windows.Forms.Keys.Control;
                    if (ChordModifier.AltModifier) result |= System.Windows.Forms.Keys.Alt;
                    if (ChordModifier.ShiftModifier) result |= System.Windows.Forms.Keys.Shift;
                }
                return result;
            }
        }
    }

    /// <summary>The modifier keys of a chord.</summary>
    public class ChordModifier
    {
        public bool AltModifier { get; set; }

        public bool ControlModifier { get; set; }

        public bool ShiftModifier { get; set; }
    }

    /// <summary>The bindings of a form (RadForm.CommandBindings).</summary>
    public class InputBindingsCollection : Collection<InputBinding>
    {
        public void AddRange(InputBinding[] bindings)
        {
            foreach (var binding in bindings)
            {
                Add(binding);
            }
        }

        /// <summary>Runs the first binding whose chord is the given key data.</summary>
        internal bool Process(Keys keyData)
        {
            foreach (var binding in this)
            {
                if (binding.Chord != null && binding.Command != null && binding.Chord.KeyData == keyData)
                {
                    binding.Command.Execute(binding.CommandContext);
                    return true;
                }
            }
            return false;
        }
    }
}

namespace Telerik.WinControls.Elements
{
    /// <summary>Raises the Click event of the RadItem it is executed on.</summary>
    public class ClickCommand
    {
        public Type ContextType { get; set; }

        public ImageList ImageList { get; set; }

        public string Name { get; set; }

        public Type OwnerType { get; set; }

        public string Text { get; set; }

        public string Type { get; set; }

        public void Execute(object context)
        {
            var item = context as RadItem;
            if (item != null)
            {
                item.PerformClick();
            }
        }
    }
}
