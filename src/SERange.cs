/// <summary>
/// Interval of float values from Min to Max.
/// </summary>
public class SERange {
	
	private float min;
	private float max;
	
	public SERange(float min, float max) {
		this.min = min;
		this.max = max;
	}
	
	public float Min { get { return min; } set { min = value; } }
	public float Max { get { return max; } set { max = value; } }
}
