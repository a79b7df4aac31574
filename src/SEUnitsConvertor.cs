/*
 * Static unit conversions that multiply or divide by fixed ratio constants. Each forward and
 * reverse pair shares one constant, so a round trip returns the input up to float rounding.
 * Results are unrounded floats, and negative inputs pass straight through.
 */
using UnityEngine;

public class SEUnitsConvertor {

	#region Constants
	
	
	
	/// <summary>
	/// Pounds per kilogram. For example, 10 kg × 2.2046225 ≈ 22.05 lb.
	/// </summary>
	private const float KG__LB_US__RATIO = 2.2046225f;
	
	/// <summary>
	/// Permille per percent: 5 percent becomes 50 permille.
	/// </summary>
	private const float PERCENT__PERMILLE__RATIO = 10.0f;
	
	/// <summary>
	/// 0.01, so 50 percent becomes 0.5.
	/// </summary>
	private const float PERCENT__DECIMAL__RATIO = 1.0f / 100.0f;
	
	/// <summary>
	/// 0.001, so 25 permille becomes 0.025.
	/// </summary>
	private const float PERMILLE__DECIMAL__RATIO = 1.0f / 1000.0f;
	
	/// <summary>
	/// Minutes per hour: 1.5 hours becomes 90 minutes.
	/// </summary>
	private const float HOUR__MINUTE__RATIO = 60.0f;
	
	/// <summary>
	/// US liquid pints per litre.
	/// </summary>
	private const float L__PT_US_LIQUID__RATIO = 2.1133764f;
	
	/// <summary>
	/// US fluid ounces per litre. This equals 16 × 2.1133764 ≈ 33.814022, so it agrees with the
	/// pint constants.
	/// </summary>
	private const float L__FL_OZ_US__RATIO = 33.814022f;
	
	/// <summary>
	/// Fluid ounces per US pint. For example, 2 pt gives 32 fl oz.
	/// </summary>
	private const float PT_US_LIQUID__FL_OZ_US__RATIO = 16.0f;
	
	/// <summary>
	/// Millilitres per litre. For example, 2.5 L gives 2500 mL.
	/// </summary>
	private const float L__ML__RATIO = 1000f;
	
	#endregion
	

	
	#region Weight
	
	
	
	public static float ConvertKgToLbUS(float kg){
		
		return kg * KG__LB_US__RATIO;
	}
	
	
	
	public static float ConvertLbUSToKg(float lb){
		
		return lb / KG__LB_US__RATIO;
	}
	
	#endregion
	

	
	#region Percent
	

	
	public static float ConvertPercentToPermille(float percent){
		
		return percent * PERCENT__PERMILLE__RATIO;
	}
	
	
	
	public static float ConvertPermilleToPercent(float permille){
		
		return permille / PERCENT__PERMILLE__RATIO;
	}
	
	
	
	public static float convertPercentToDecimal(float percent){
		
		return percent * PERCENT__DECIMAL__RATIO;
	}
	
	
	
	public static float ConvertPermilleToDecimal(float permille){
		
		return permille * PERMILLE__DECIMAL__RATIO;
	}
	
	#endregion
	

	
	#region Time
	

	
	public static float ConvertHoursToMinutes(float hours){
		
		return hours * HOUR__MINUTE__RATIO;
	}
	
	#endregion
	

	
	#region Volume
	

	
	public static float ConvertLToPtUSLiquid(float l){
		
		return l * L__PT_US_LIQUID__RATIO;
	}
	
	
	
	public static float ConvertPtUSLiquidToL(float pt){
		
		return pt / L__PT_US_LIQUID__RATIO;
	}
	
	
	
	public static float ConvertLToFlOzUS(float l){
		
		return l * L__FL_OZ_US__RATIO;
	}
	
	
	
	public static float ConvertFlOzUSToL(float flOzUS){
		
		return flOzUS / L__FL_OZ_US__RATIO;
	}
	
	
	
	public static float ConvertPtUSLiquidToFlOzUS(float pt){
		
		return pt * PT_US_LIQUID__FL_OZ_US__RATIO;
	}
	
	
	
	public static float ConvertFlOzUSToPtUSLiquid(float flOz){
		
		return flOz / PT_US_LIQUID__FL_OZ_US__RATIO;
	}
	
	
	
	public static float ConvertLToMl(float l){
		
		return l * L__ML__RATIO;
	}
	
	
	
	public static float convertMlToL(float ml){
		
		return ml / L__ML__RATIO;
	}
	
	#endregion
	
}
