/// <summary>
/// Snapshot of a timer's settings and counters, taken when Timer or TimerCompleted fires, so
/// handlers see the values from that moment.
/// </summary>
public class SETimerArgs : SEGlobalEventArgs {

	private float delay;
	private long repeatCount;
	private float deltaTime;
	private float totalTime;
	private long iterations;
	
	public SETimerArgs(float delay, long repeatCount, float deltaTime, float totalTime, long iterations) {
		this.delay = delay;
		this.repeatCount = repeatCount;
		this.deltaTime = deltaTime;
		this.totalTime = totalTime;
		this.iterations = iterations;
	}
	
	public float Delay { get { return delay; }}
	public long RepeatCount { get { return repeatCount; }}
	public float DeltaTime { get { return deltaTime; }}
	public float TotalTime { get { return totalTime; }}
	public long Iterations { get { return iterations; }}

}
