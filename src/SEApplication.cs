/*
 * Static registry that holds at most one component instance per exact type, shared by the whole
 * program. AddAppComponent builds the component through its parameterless constructor and then
 * stores it. Adding the same type twice makes Dictionary.Add throw ArgumentException, which passes
 * out unwrapped after the second instance has already been built.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

public class SEApplication {
	
	private static Dictionary<Type, SEAppComponent> appComponents = new Dictionary<Type, SEAppComponent>();
	
	public SEApplication() {}

	public static T AddAppComponent<T>() where T:SEAppComponent {
		T comp = null;
		try {
			comp = Activator.CreateInstance<T>();
			appComponents.Add(typeof(T), comp);
		} catch (MissingMethodException e) {
			throw new SEMissingConstructorException(typeof(T),e);
		} catch (TargetInvocationException e) {
			// Activator wraps what the constructor throws; unwrapped, it passes out as it was thrown.
			ExceptionDispatchInfo.Capture(e.InnerException).Throw();
		}
		return comp;
	}
	
	public static bool RemoveAppComponent<T>() {
		return appComponents.Remove(typeof(T));
	}
	
	public static T GetAppComponent<T>() where T:SEAppComponent {
		try {
			// Lookup uses the exact type argument, so asking for a base type does not find a
			// registered subclass; an absent type gives null.
			return appComponents[typeof(T)] as T;
		} catch (KeyNotFoundException) {
			return null;
		}
	}
	
	public static bool ContainsAppComponent<T>() {
		return appComponents.ContainsKey(typeof(T));
	}
}
