/*
 * Converts one untyped value into another through a single object-to-object method.
 */
using System;

namespace Application.TORRALIX.Common.ValueConverters
{
    public interface IValueConverter
    {
        object Convert(object value);
    }
}
