using System;

/// <summary>
/// Represents errors that occur during app initialization
/// </summary>
public class SEAppInitException : Exception
{
    /// <summary>
    /// Basic constructor
    /// </summary>
    /// <param name="message">The informational message to display</param>
    public SEAppInitException(string message) : base(message)
    {
    }

    /// <summary>
    /// An advanced constructor that indicates a previous exception has occurred
    /// </summary>
    /// <param name="message">The informational message to display</param>
    /// <param name="innerException">The previous exception</param>
    public SEAppInitException(string message, Exception innerException) : base(message, innerException)
    {
    }
}
