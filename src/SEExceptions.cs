/*
 * Exception types for failures during component start-up, each deriving from SEAppInitException.
 * Each builds a message naming the component type together with the missing file, constructor or
 * required type. Every type offers a form with and without an inner exception, so the original
 * cause can travel along. SEApplication raises the missing-constructor exception, and the
 * config-loading components raise the not-found and parsing exceptions.
 */
using UnityEngine;
using System;

/// <summary>
/// Names the type a component needs; the message puts the required type before the component's own
/// type.
/// </summary>
public class SEAppComponentRequiredException : SEAppInitException {
	public SEAppComponentRequiredException(Type requiredType, Type componentType) :
		base("Component required '" + requiredType + "' on component '" + componentType + "'"){}
	public SEAppComponentRequiredException(Type requiredType, Type componentType, Exception innerException) :
		base("Component required '" + requiredType + "' on component '" + componentType + "'", innerException){}	
}

public class SEConfigFileNotFoundException : SEAppInitException {
	public SEConfigFileNotFoundException(string configFile, Type componentType) :
		base("Config file not found '" + configFile + "' on component '" + componentType + "'"){}
	public SEConfigFileNotFoundException(string configFile, Type componentType, Exception innerException) :
		base("Config file not found '" + configFile + "' on component '" + componentType + "'", innerException){}	
}

public class SEMissingConstructorException : SEAppInitException {
	public SEMissingConstructorException(Type componentType) :
		base("Missing non parametric constructor on component '" + componentType + "'"){}
	public SEMissingConstructorException(Type componentType, Exception innerException) :
		base("Missing non parametric constructor on component '" + componentType + "'", innerException){}	
}

/// <summary>
/// The config components pass as the inner exception whatever their XML walk threw, such as a
/// format error from int.Parse or a duplicate-key error.
/// </summary>
public class SEParsingConfigFileException : SEAppInitException {
	public SEParsingConfigFileException(string configFile, Type componentType) :
		base("Can't parse config file '" + configFile + "' on component '" + componentType + "'"){}
	public SEParsingConfigFileException(string configFile, Type componentType, Exception innerException) :
		base("Can't parse config file '" + configFile + "' on component '" + componentType + "'", innerException){}	
}
