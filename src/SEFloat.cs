/*
 * Counts the digits after the dot in a float's invariant-culture string, returning 0 when there is
 * no dot.
 */
using System;
using System.Globalization;


public class SEFloat { 

	public static int NumberDecimalPlaces(float number) { 
		String s = Convert.ToString(number, CultureInfo.InvariantCulture);
		// Adding 1 turns IndexOf's -1 miss into 0. For 3.25, the string is "3.25", dotPos is 2 and
		// the length is 4, so the result is 2.
		int dotPos = s.IndexOf(".") + 1;
		if(dotPos == 0){
			return 0;
		}
		return s.Length - dotPos;
	} 
} 
