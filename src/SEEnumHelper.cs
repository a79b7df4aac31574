/*
 * Looks a string up in a caller-supplied table and returns the mapped enum value. On a miss it
 * logs a warning and returns element 0 of Enum.GetValues instead. A null string throws from
 * Dictionary.TryGetValue.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class SEEnumHelper {
	
	public static EnumType StringToEnum<EnumType>(string stringValue, Dictionary<string, EnumType> conversionTable)
		where EnumType : struct, IConvertible
	{
		EnumType enumValue;
		bool found = conversionTable.TryGetValue(stringValue, out enumValue);
		if(found == false){
			Debug.LogWarning("Retezec \"" + stringValue + "\" nelze prevest na hodnotu vyctu.");
			Array values = Enum.GetValues(typeof(EnumType));
			enumValue = (EnumType) values.GetValue(0);
		}
		return enumValue;
	}
	
}
