// Stand-in for the Galralin framework's Check, which cannot be had here.
using System;

namespace Ixtetor.Galralin;

public static class Check
{
    public static void NotNull<T>(T value, string parameterName)
    {
        if (value == null)
        {
            throw new ArgumentNullException(parameterName);
        }
    }

    public static void NotNullOrWhiteSpace(string value, string parameterName)
    {
        if (string.IsNullOrWhiteSpace(value))
        {
            throw new ArgumentException($"{parameterName} can not be null, empty or white space.", parameterName);
        }
    }

    public static void Length(string value, string parameterName, int maxLength, int minLength = 0)
    {
        if ((value == null && minLength > 0) || (value != null && (value.Length < minLength || value.Length > maxLength)))
        {
            throw new ArgumentException($"{parameterName} length must be between {minLength} and {maxLength}.", parameterName);
        }
    }
}
