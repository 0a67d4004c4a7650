// Stand-in for the Galralin framework's Check.
using System;

namespace Ixtetor.Galralin;

public static class Check
{
    public static void NotNull(object value, string parameterName) => ArgumentNullException.ThrowIfNull(value, parameterName);

    public static void NotNullOrWhiteSpace(string value, string parameterName) =>
        ArgumentException.ThrowIfNullOrWhiteSpace(value, parameterName);

    public static void Length(string value, string parameterName, int maxLength, int minLength = 0)
    {
        if ((value == null && minLength > 0) || (value != null && (value.Length < minLength || value.Length > maxLength)))
        {
            throw new ArgumentException($"{parameterName} must be {minLength} to {maxLength} long.", parameterName);
        }
    }
}
