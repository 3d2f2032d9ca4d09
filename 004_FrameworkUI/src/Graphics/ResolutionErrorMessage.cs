using System.Windows;
using System.Windows.Controls;

namespace Framework.UI.Graphics
{
    /// <summary>
    /// The warning window shown when the screen resolution or DPI doesn't suit the product.
    /// </summary>
    public class ResolutionErrorMessage : Window
    {
        public ResolutionErrorMessage(string productType, string message)
        {
            Title = productType;
            SizeToContent = SizeToContent.WidthAndHeight;
            ResizeMode = ResizeMode.NoResize;
            var ok = new Button { Content = "OK", IsDefault = true, IsCancel = true, Width = 80, Margin = new Thickness(0, 12, 0, 0), HorizontalAlignment = HorizontalAlignment.Right };
            ok.Click += (sender, args) => Close();
            Content = new StackPanel { Margin = new Thickness(16), Children = { new TextBlock { Text = message }, ok } };
        }
    }
}
