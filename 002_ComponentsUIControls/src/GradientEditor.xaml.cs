namespace Components.UI.Controls;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;

/// <summary>
/// Interaction logic for GradientEditor.xaml
/// </summary>
public partial class GradientEditor : UserControl {
//====================
  public static readonly DependencyProperty SelectedShapeProperty =
      DependencyProperty.Register( "SelectedStop",
      typeof( Shape ),
      typeof( GradientEditor ),
      new PropertyMetadata(
          default( Shape ),
          new PropertyChangedCallback( selectedStop_Changed )
      ) );

  //--------------------
  public static readonly DependencyProperty CurrentColorProperty =
      DependencyProperty.Register( "CurrentColor",
      typeof( Color ),
      typeof( GradientEditor ),
      new PropertyMetadata(
          Colors.Blue
      ) );

  //--------------------
  public static readonly DependencyProperty SelectedGradientProperty  =
      DependencyProperty.Register( "SelectedGradient",
      typeof( LinearGradientBrush ),
      typeof( GradientEditor ),
      new PropertyMetadata() );

  //--------------------
  private int childBase;
  private Point shapeClickPoint;

  //====================
  public Color CurrentColor {
    get { return (Color)GetValue( CurrentColorProperty );  }
    set { SetValue( CurrentColorProperty, value ); }
  }

  //--------------------
  public LinearGradientBrush SelectedGradient {
    get { return (LinearGradientBrush)GetValue( SelectedGradientProperty );  }
    set { SetValue( SelectedGradientProperty, value );  }
  }

  //--------------------
  public GradientEditor() {
    InitializeComponent();

    //set up default gradient
    GradientStopCollection gsc = new GradientStopCollection();
    gsc.Add( new GradientStop
        { Color = Color.FromArgb( 255, 255, 0, 0 ), Offset = 0.00}
        );
    gsc.Add( new GradientStop
        { Color = Color.FromArgb( 255, 0, 128, 255 ), Offset = 0.25 }
        );
    gsc.Add( new GradientStop
        { Color = Color.FromArgb( 255, 200, 0, 255 ), Offset = 0.5 }
        );
    gsc.Add( new GradientStop
        { Color = Color.FromArgb( 255, 200, 128, 255 ), Offset = 0.75}
        );
    gsc.Add( new GradientStop
        { Color = Color.FromArgb( 255, 0, 0, 255 ), Offset = 1.0 }
        );
    SelectedGradient = new LinearGradientBrush( gsc, 0F /* horizontal*/ );

    // childBase records how many canvas children precede the stop markers. Every marker at canvas
    // index i maps to gradient stop i - childBase, so markers and stops must be added and removed
    // in step.
    childBase = ColorStopCanvas.Children.Count;

    //event handler for resizing
    ColorStopCanvas.SizeChanged += new SizeChangedEventHandler( OnReSize );
  }

  //--------------------
  public void OnLoaded( object sender, EventArgs e ) {
    //use edit canvas to fill in strip block with gradient
    GradientDisplay.Fill = SelectedGradient;
    // This rebuilds one marker per existing gradient stop. The first marker, at childBase, is then
    // selected, which assumes the gradient has at least one stop.
    populateStops();

    //set initial shape because we need one
    this.SetValue( SelectedShapeProperty, (Shape)ColorStopCanvas.Children[childBase] );
  }

  //--------------------
  public void OnReSize( object sender, EventArgs e ) {
    Shape shp = (Shape)GetValue( SelectedShapeProperty );
    int sel = ( null != shp ) ? ColorStopCanvas.Children.IndexOf( shp ) : -1;

    //redo initial fill with gradient
    populateStops();

    //reselect the marker that now stands for the same stop
    SetValue( SelectedShapeProperty,
      ( ( sel >= childBase ) && ( sel < ColorStopCanvas.Children.Count ) ) ?
        ColorStopCanvas.Children[sel] : null );

    //set height of the display panel
    GradientContainer.Height = Math.Max( 1.0, ColorStopCanvas.ActualHeight * 0.6 );
  }

  //--------------------
  private static void selectedStop_Changed( DependencyObject sender,
                            DependencyPropertyChangedEventArgs e ) {
    ( (GradientEditor)sender ).OnSelectedStopChanged( (Shape)e.OldValue,
                                                  (Shape)e.NewValue );
  }

  //--------------------
  protected void OnSelectedStopChanged( Shape oldShape, Shape newShape ) {
    // Clicks on the strip never count as a selected stop, and a null selection leaves the previous
    // outline and CurrentColor as they were.
    if ( ( null != newShape ) && ( newShape != GradientDisplay ) ) {
      if ( null != oldShape ) {
        Brush brush = new SolidColorBrush( new Color() { R = 150, G = 150, B = 150, A = 255 } );
        oldShape.Stroke = brush;
      }
      newShape.Stroke = new SolidColorBrush( Colors.White );

      // This relies on every marker being filled with a SolidColorBrush, as addStop does.
      CurrentColor = ( (SolidColorBrush)newShape.Fill ).Color;
    }
  }

  //--------------------
  private void OnColorStopCanvasMouseLeftButtonDown( object sender, MouseButtonEventArgs e ) {
    //move keyboard focus to key-handling surface
    Keyboard.Focus( this );

    if ( e.OriginalSource.Equals( this.GradientDisplay ) ) {
      //click on bar itself - add new stop with current color
      Point p = e.GetPosition( this.GradientDisplay );
      // The offset is the click's share of the strip width. For example, a click at 50 on a
      // 200-wide strip gives 0.25.
      this.addStop( CurrentColor, p.X / this.GradientDisplay.ActualWidth, true );
    }
    else {
      if ( e.OriginalSource is Shape ) {
        //click on a slider - select and capture on it
        this.SetValue( SelectedShapeProperty, ( e.OriginalSource as Shape ) );
        // The grab point inside the marker is stored so dragging keeps the marker under the cursor
        // instead of snapping its left edge to it.
        shapeClickPoint = e.GetPosition( ( e.OriginalSource as Shape ) );
        Mouse.Capture( ( e.OriginalSource as Shape ),
          CaptureMode.Element );
      }
      else {
        //click outside everything else - deselect shape
        this.SetValue( SelectedShapeProperty, null );
      }
    }
  }

  //--------------------------
  private void OnColorStopCanvasMouseLeftButtonUp( object sender, MouseButtonEventArgs e ) {
    if ( ( e.OriginalSource is Shape ) &&
        ( e.OriginalSource.Equals( Mouse.Captured ) ) ) {
      //mouse was released while on a captured shape - need to release the capture
      Mouse.Capture( e.OriginalSource as Shape,
        CaptureMode.None );
    }
  }

  //--------------------
  private void OnColorStopCanvasMouseMove( object sender, MouseEventArgs e ) {
    Point p = e.GetPosition( ColorStopCanvas );
    Shape shp = (Shape)GetValue( SelectedShapeProperty );

    if ( ( null != shp ) && ( e.LeftButton == MouseButtonState.Pressed ) ) {
      double halfWid = shp.ActualWidth / 2.0;
      double minLeft = 0.0 - halfWid;
      // Clamping lets the marker's centre range from the canvas's left edge to its right edge, so
      // the offset stays between 0 and 1. For example, a width of 10 gives a left between -5 and
      // width-5.
      double left = Math.Min(
        ( ColorStopCanvas.ActualWidth - halfWid ),
        Math.Max(
          minLeft,
            ( p.X - shapeClickPoint.X ) ) );
      Canvas.SetLeft( shp, left );

      //update gradient offset
      double offset = ( left + halfWid ) /
        ColorStopCanvas.ActualWidth;
      // Only the drag changes the stop offset; the order of GradientStops is untouched, so the
      // index mapping still holds.
      int index = ColorStopCanvas.Children.IndexOf( shp );

      //change offset in gradient
      SelectedGradient.GradientStops[index - childBase].Offset = offset;
    }
  }

  //--------------------
  private void OnColorStopCanvasKeyDown( object sender, KeyEventArgs e ) {
    // Deleting requires more than two markers, so at least two stops always remain.
    Shape shp = (Shape)GetValue( SelectedShapeProperty );
    //delete currently selected color stop
    if ( ( e.Key == Key.Delete ) && ( null != shp ) &&
          ( ColorStopCanvas.Children.Count > ( childBase + 2 ) ) ) {
      int index = ColorStopCanvas.Children.IndexOf( shp );

      //remove the gradient stop first
      SelectedGradient.GradientStops.RemoveAt( index - childBase );

      //remove the slider from the canvas
      ColorStopCanvas.Children.Remove( shp );

      //don't have a selected shape now
      SetValue( SelectedShapeProperty, null );
    }
  }

  //--------------------
  private void addStop( Color newcolor, double position, bool updategrad ) {
    //add a marker in the color stop canvas
    PointCollection myPointCollection = new PointCollection();
    myPointCollection.Add( new Point( 10, 0 ) );
    myPointCollection.Add( new Point( 20, 5 ) );
    myPointCollection.Add( new Point( 20, 10 ) );
    myPointCollection.Add( new Point( 0, 10 ) );
    myPointCollection.Add( new Point( 0, 5 ) );

    Polygon p = new Polygon();
    p.Width = 10;
    p.Height = 15;
    p.Stretch = Stretch.Fill;

    Brush brush = new SolidColorBrush( new Color() { R = 150, G = 150, B = 150, A = 255 } );
    p.Stroke = brush;

    p.Fill = new SolidColorBrush( newcolor );
    p.Points = myPointCollection;

    ColorStopCanvas.Children.Add( p );

    //position slider
    int top = ColorStopCanvas.Children.Count - 1;
    // The left edge is placed so that it follows position times the canvas width. ActualWidth is
    // still zero right after Add, because no layout pass has run yet.
    Canvas.SetLeft( ColorStopCanvas.Children[top],
      ( position * ColorStopCanvas.ActualWidth ) - p.ActualWidth - 5.0 );
    // The markers sit just below the strip, which takes 60% of the canvas height, as set in
    // OnReSize.
    Canvas.SetTop( ColorStopCanvas.Children[top],
      Math.Max( 1.0, ( ColorStopCanvas.ActualHeight * 0.6 ) ) );

    //add new stop to gradient if we like
    if ( updategrad ) {
      GradientStop gs = new GradientStop( newcolor, position );
      // The new stop is appended rather than inserted by offset, which keeps its index equal to
      // its marker's index.
      SelectedGradient.GradientStops.Add( gs );

      //set new stop as the selected one
      SetValue( SelectedShapeProperty, ColorStopCanvas.Children[top] );
    }
  }

  //--------------------
  public void populateStops() {
    //remove all sliders first
    while ( ColorStopCanvas.Children.Count > childBase ) {
      // Only the children above childBase are removed, so any elements in front of the markers
      // survive the rebuild.
      ColorStopCanvas.Children.RemoveAt( ColorStopCanvas.Children.Count - 1 );
    }

    //fill other stops
    foreach ( GradientStop gs in this.SelectedGradient.GradientStops ) {
      addStop( gs.Color, gs.Offset, false );
    }

    //fill the display surface
    this.GradientDisplay.Fill = this.SelectedGradient;
  }

  //--------------------
  //sets value property and also sets internal variable
  public void SetCurrentStopColor( Color newcolor ) {
    Shape shp = (Shape)GetValue( SelectedShapeProperty );

    if ( null != shp ) {
      // The selected marker's canvas index, minus childBase, gives the gradient stop whose colour
      // is replaced.
      int index = ColorStopCanvas.Children.IndexOf( shp ) - childBase;

      //set color on the slider
      shp.Fill = new SolidColorBrush( newcolor );

      //change the color in the gradient
      this.SelectedGradient.GradientStops[index].Color = newcolor;
    }
  }
}
