/*
 * Carries an error message and an optional caption, empty by default, for error events.
 */
using System;

namespace IsmsExplorer.UI.Models
{
  public class ErrorInfoEventArgs : EventArgs
  {
    public string Message { get; set; }
    public string Caption { get; set; }
    public ErrorInfoEventArgs(string message, string caption="")
    {
      Message = message;
      Caption = caption;
    }
  }
}
