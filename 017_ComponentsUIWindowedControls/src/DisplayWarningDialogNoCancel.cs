/*
 * Dialog model for a warning with a title, a message and a single confirm button whose label
 * defaults to "OK".
 */
namespace Components.UI.WindowedControls
{
    public class DisplayWarningDialogNoCancel : Framework.UI.DialogModel
    {
        public string Message { get; set; }
        public string Title  { get; set; }
        public string OkLabel { get; set; } = "OK";

        public DisplayWarningDialogNoCancel(string title, string message)
        {
            Message = message;
            Title = title;
        }

        /// <summary>
        /// The clone keeps the dialog result, but OkLabel goes back to its default.
        /// </summary>
        public override object Clone()
        {
            return new DisplayWarningDialogNoCancel(Title, Message)
            {
                DialogResult = DialogResult
            };
        }
    }

}
