using System;

/// <summary>
/// Base of the arguments of the framework's shared events.
/// </summary>
public class SEGlobalEventArgs : EventArgs {
	
	public SEGlobalEventArgs() {}
}
