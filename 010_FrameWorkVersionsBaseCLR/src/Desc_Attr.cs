/*
 * Defines an attribute that attaches a text string, given at construction.
 */
namespace FrameWork.Versions.Base.CLR;

using System;


public class Desc_Attr : System.Attribute
{
    /// <summary>
    /// Public and writable, so the text can be replaced after construction.
    /// </summary>
    public string? Text;

    public Desc_Attr(string text)
    {
        this.Text  = text;
    }
}
