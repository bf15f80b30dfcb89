/*
 * Tags enum fields with a glyph string, and GetIconUnicode reads it back by reflection, falling
 * back to an empty string.
 */
using Shared.Wpf.Enums;
using System.Reflection;

namespace Shared.Wpf.Attributes;

[AttributeUsage(
    AttributeTargets.Field,
    Inherited = false,
    AllowMultiple = false)]
public sealed class IconAttribute: Attribute
{
    public string Unicode { get; }
    public IconAttribute(string unicode)
    {
        Unicode = unicode;
    }

    public static string GetIconUnicode(FontAwesomeIcon icon)
    {
        // ToString gives the field name only for defined values, so any other value finds no
        // member and gets the empty result.
        var member = icon.GetType().GetMember(icon.ToString());
        if (member.Length > 0)
        {
            var attributes = member[0].GetCustomAttributes(typeof(IconAttribute), false);
            if (attributes.Length > 0)
                return ((IconAttribute)attributes[0]).Unicode;
        }
        return string.Empty;
    }
}
