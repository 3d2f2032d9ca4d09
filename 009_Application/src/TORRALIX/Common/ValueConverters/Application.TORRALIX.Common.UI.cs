/*
 * Declares a contract that maps one object to another value.
 */
using Newtonsoft.Json;
using System;

namespace Application.TORRALIX.Common.ValueConverters
{
    public interface IValueConverter
    {
        object Convert(object value);
    }
}
