/*
 * Picks a color from anywhere on screen: press on the control, move the pointer, release. Pressing
 * sets IsColorPicking, captures the mouse and swaps in an eyedropper cursor. Each move while this
 * element holds capture reads the screen pixel under the cursor through Win32 into EyeDropColor.
 * Releasing drops capture and the cursor override and copies EyeDropColor into SelectedColor.
 * Change callbacks mirror the two color properties, but EyeDropColor cannot reach SelectedColor
 * while picking.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace Components.UI.Controls
{
    /// <summary>
    /// Interaction logic for EyeDropperButton.xaml
    /// </summary>
    [TemplatePart(Name = "PART_Button", Type = typeof(Button))]
    public partial class EyeDropperButton : UserControl
    {
        //--------------------------------------------------------------------------
        // GetPixelColor
        //--------------------------------------------------------------------------
        #region GetPixelColor

        #region Structures

        [StructLayout(LayoutKind.Sequential)]
        private struct POINT
        {
            /// <summary>
            /// Sequential layout of two 32-bit ints matches the Win32 POINT that GetCursorPos fills
            /// in screen coordinates.
            /// </summary>
            public int X;
            public int Y;
        }

        #endregion

        #region DllImports

        [DllImport("gdi32", EntryPoint = "GetPixel")]
        static extern int GetPixel(IntPtr hdc, int nXPos, int nYPos);

        /// <summary>
        /// A null window handle gives a device context for the whole screen, which must be released
        /// with ReleaseDC.
        /// </summary>
        [DllImport("user32", EntryPoint = "GetWindowDC")]
        static extern IntPtr GetWindowDC(IntPtr hwnd);

        [DllImport("user32", EntryPoint = "GetCursorPos")]
        static extern int GetCursorPos(out POINT lpPoint);

        [DllImport("user32", EntryPoint = "ReleaseDC")]
        static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);

        #endregion

        /// <summary>
        /// The screen DC is obtained, sampled and released before the pixel is decoded. GetPixel
        /// returns a COLORREF with red in the low byte, then green, then blue; 0x00FF8000 gives red
        /// 0x00, green 0x80, blue 0xFF. FromRgb makes the color fully opaque, and a failed read
        /// (CLR_INVALID, all bits set) decodes as white.
        /// </summary>
        private static Color GetPixelColor(Point point)
        {
            IntPtr hdc = GetWindowDC(System.IntPtr.Zero);
            int pixel = GetPixel(hdc, (int)point.X, (int)point.Y);
            ReleaseDC(System.IntPtr.Zero, hdc);
            byte blue = (byte)((pixel >> 16) & 0xff);
            byte green = (byte)((pixel >> 8) & 0xff);
            return Color.FromRgb((byte)(pixel & 0xff), green, blue);
        }

        #endregion

        //--------------------------------------------------------------------------
        // Constructor
        //--------------------------------------------------------------------------
        #region Constructor

        public EyeDropperButton()
        {
            this.InitializeComponent();
        }

        #endregion


        //--------------------------------------------------------------------------
        // Methods
        //--------------------------------------------------------------------------
        #region Methods

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {

        }


        public void EyeDropperOnMouseDown(Object sender, MouseEventArgs e)
        {
            this.StartEyeDropper();
        }


        public void EyeDropperOnMouseUp(Object sender, MouseEventArgs e)
        {
            this.FinishEyeDropper();
        }


        public void EyeDropperOnMouseMove(Object sender, MouseEventArgs e)
        {
            this.ProcessEyeDropper();
        }


        /// <summary>
        /// The copy triggers OnEyeDropColorChanged, which writes the same value back; WPF runs
        /// change callbacks only when a value actually changes, so the round trip stops there.
        /// </summary>
        protected static void OnSelectedColorChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
          (sender as EyeDropperButton).EyeDropColor = (sender as EyeDropperButton).SelectedColor;
        }


        /// <summary>
        /// While picking, samples stay in EyeDropColor, and SelectedColor keeps its old value until
        /// FinishEyeDropper commits.
        /// </summary>
        protected static void OnEyeDropColorChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
          if (!(sender as EyeDropperButton).IsColorPicking)
          {
            (sender as EyeDropperButton).SelectedColor = (sender as EyeDropperButton).EyeDropColor;
          }
        }


        private void StartEyeDropper()
        {
            this.IsColorPicking = true;

            // Capture sends moves and the release to this control even when the pointer is outside
            // it, and ProcessEyeDropper samples only while this capture holds.
            System.Windows.Input.Mouse.Capture(this, CaptureMode.Element);

            // OverrideCursor applies the loaded cursor across the application until
            // FinishEyeDropper resets it to null.
            System.IO.Stream iconStream = System.Windows.Application.GetResourceStream(new Uri("pack://application:,,,/Components.UI.Controls;component/Resources/eyedrop.cur", UriKind.RelativeOrAbsolute)).Stream;
            System.Windows.Input.Mouse.OverrideCursor = new Cursor(iconStream);
        }


        public void ProcessEyeDropper()
        {
            // GetCursorPos returns screen coordinates, matching the whole-screen DC that
            // GetPixelColor reads.
            if (this == System.Windows.Input.Mouse.Captured)
            {
                POINT mousePosition;
                GetCursorPos(out mousePosition);
                Point point = new System.Windows.Point(mousePosition.X, mousePosition.Y);

                Color color = GetPixelColor(point);

                EyeDropColor = color;
            }
        }


        public void FinishEyeDropper()
        {
            // IsColorPicking is cleared before the commit. Otherwise OnEyeDropColorChanged would
            // still block the link, and the final assignment could not commit the last sample.
            System.Windows.Input.Mouse.Capture(this, CaptureMode.None);
            System.Windows.Input.Mouse.OverrideCursor = null;
            this.IsColorPicking = false;
            this.SelectedColor = this.EyeDropColor;
        }

        #endregion


        //--------------------------------------------------------------------------
        // StaticConstructor
        //--------------------------------------------------------------------------
        #region StaticConstructor

        /// <summary>
        /// We register our Dependency Properties here
        /// </summary>
        static EyeDropperButton()
        {
          IsColorPickingProperty = DependencyProperty.Register("IsColorPicking", typeof(bool), typeof(EyeDropperButton), new UIPropertyMetadata(false));
          SelectedColorProperty = DependencyProperty.Register("SelectedColor", typeof(Color), typeof(EyeDropperButton), new UIPropertyMetadata(new Color(), new PropertyChangedCallback(OnSelectedColorChanged)));
          var eyeDropColorProperty = new PropertyMetadata(new Color(), new PropertyChangedCallback(OnEyeDropColorChanged));
          EyeDropColorProperty = DependencyProperty.Register("EyeDropColor", typeof(Color), typeof(EyeDropperButton), eyeDropColorProperty);
        }

        #endregion


        //--------------------------------------------------------------------------
        // Members
        //--------------------------------------------------------------------------
        #region Members

        public bool IsColorPicking
        {
          get
          {
            return (bool)GetValue(IsColorPickingProperty);
          }
          set
          {
            SetValue(IsColorPickingProperty, value);
          }
        }


        public Color SelectedColor
        {
          get
          {
            return (Color)GetValue(SelectedColorProperty);
          }
          set
          {
            SetValue(SelectedColorProperty, value);
          }
        }


        public Color EyeDropColor {
          get {
            return (Color)GetValue(EyeDropColorProperty);
          }
          set {
            SetValue(EyeDropColorProperty, value);
          }
        }
        public static readonly DependencyProperty IsColorPickingProperty;
        public static readonly DependencyProperty SelectedColorProperty;
        public static DependencyProperty EyeDropColorProperty;

        #endregion
    }
}
