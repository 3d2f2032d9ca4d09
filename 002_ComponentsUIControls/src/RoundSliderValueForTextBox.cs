/*
 * Turns a slider value into text: values[0] is rounded to values[1] decimals and wrapped in an
 * optional prefix and postfix. Without either, it can show a percentage when a flag is set. Text
 * parses back into values[0].
 */
using Framework.UI;

using System;
using System.Globalization;
using System.Windows.Data;

namespace Components.UI.Controls
{
public class RoundSliderValueForTextBox : IMultiValueConverter
{
public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
{
if (values.Length < 2)
{
return null;
}

double value       = values[0] is double  ? (double)values[0]  : 0.0;
int    roundToInt  = values[1] is int     ? (int)values[1]     : 0;
string prefix      = values.Length > 2 ? (values[2] as string ?? string.Empty) : string.Empty;
string postfix     = values.Length > 3 ? (values[3] as string ?? string.Empty) : string.Empty;

double rounded = System.Math.Round(value, roundToInt);
string result  = prefix + rounded.ToString("F" + roundToInt) + postfix;

// Percentage formatting when no prefix or postfix is set
if (string.IsNullOrEmpty(prefix) && string.IsNullOrEmpty(postfix))
{
if (values.Length > 4 && values[4] is bool isPerc && isPerc)
{
result = value.ToString("P" + roundToInt);
}
else if (values.Length > 5 && values[5] is bool isPerc2 && isPerc2)
{
if (values.Length > 7 && values[6] is double minVal && values[7] is double maxVal)
{
// The value is shown relative to the range: value 30 with min 20 and max 120 gives 0.1, which
// shows as 10.0 percent when roundToInt is 1.
result = ((value - minVal) / (maxVal - minVal)).ToString("P" + roundToInt);
}
}
}

return result;
}

public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
{
// Only the value slot is filled and the rounding slot stays null. Both stay null when parsing
// fails.
object[] newVals = new object[2];
try
{
if (value != null)
{
newVals[0] = FixedConvert.ToDouble(value);
}
}
catch { }
return newVals;
}
}
}
