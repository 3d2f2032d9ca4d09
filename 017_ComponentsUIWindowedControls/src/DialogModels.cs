using System.Diagnostics;
using System.Windows.Input;
using Framework.UI;
using Framework.UI.Commands;

namespace Components.UI.WindowedControls
{
    /// <summary>
    /// A question with OK and Cancel; DialogResult is true when the user chose OK.
    /// </summary>
    public class OkCancelDialog : DialogModel
    {
        public string Message { get; set; }
        public string Title { get; set; }

        public OkCancelDialog(string message, string title)
        {
            Message = message;
            Title = title;
        }

        public override object Clone() => new OkCancelDialog(Message, Title) { DialogResult = DialogResult };
    }

    /// <summary>
    /// A message with one button, which closes it.
    /// </summary>
    public class CancelDialogModel : DialogModel
    {
        public string Message { get; set; }
        public string Title { get; set; }
        public string CancelLabel { get; set; }

        public CancelDialogModel(string message, string title, string cancelLabel)
        {
            Message = message;
            Title = title;
            CancelLabel = cancelLabel;
        }

        public override object Clone() => new CancelDialogModel(Message, Title, CancelLabel) { DialogResult = DialogResult };
    }

    /// <summary>
    /// A warning with a link that opens in the browser, and an OK button.
    /// </summary>
    public class DisplayWarningDialogWithURLNoCancelButton : DialogModel
    {
        public string Title { get; set; }
        public string Message { get; set; }
        public string Url { get; set; }
        public string UrlText { get; set; }

        public DisplayWarningDialogWithURLNoCancelButton(string title, string message, string url, string urlText)
        {
            Title = title;
            Message = message;
            Url = url;
            UrlText = urlText;
        }

        public ICommand OpenUrlCommand => new DelegateCommand(() => Process.Start(new ProcessStartInfo { FileName = Url, UseShellExecute = true }));

        public override object Clone() => new DisplayWarningDialogWithURLNoCancelButton(Title, Message, Url, UrlText) { DialogResult = DialogResult };
    }
}
