/*
 * Frame-driven timer: its SETimerManager feeds each frame's delta to Update, and each time the
 * running time accumulates to Delay, the timer raises Timer. With a positive repeat count, after
 * that many firings it stops, raises TimerCompleted and removes itself from the manager. A count
 * of zero or less repeats until the timer is stopped. Timers are created stopped, so Start must be
 * called.
 */
using UnityEngine;
using System;

public class SETimer {

	private float delay;
	private long repeatCount;
	
	private float deltaTime;
	private float totalTime;
	private long iterations;
	private bool running;
	private float timeCounter;
	private SETimerManager timerManager;
	
	
	public SETimer(SETimerManager timerManager, float delay, long repeatCount = 0) {
		this.timerManager = timerManager;
		this.delay = delay;
		this.repeatCount = repeatCount;
		Reset();
	}
	
	public event EventHandler<SETimerArgs> Timer;
	public event EventHandler<SETimerArgs> TimerCompleted;
	
	public void Reset() {
		this.deltaTime = 0;
		this.totalTime = 0;
		this.iterations = 0;
		this.running = false;
		this.timeCounter = 0;
	}
	
	public void Start() {
		this.running = true;
	}
	
	public void Stop() {
		this.running = false;
		// Clears only the partial period and keeps TotalTime and Iterations; Reset clears those as
		// well and also stops the timer.
		this.timeCounter = 0;
	}
	
	public void Destroy() {
		timerManager.DestroyTimer(this);
	}
	
	public void Update(float deltaTime) {
		if (this.running) {
			this.deltaTime = deltaTime;
			this.totalTime += deltaTime;
			this.timeCounter += deltaTime;
			
			// The counter resets to 0 rather than subtracting Delay, so any overshoot is dropped
			// and at most one firing happens per Update. With Delay 1 and frames of 0.4, firings
			// come at totals 1.2 and 2.4.
			if (this.timeCounter >= this.delay) {
				this.timeCounter = 0;
				this.Iteration();
			}
		}
	}
	
	public float Delay { get { return delay; }}
	public long RepeatCount { get { return repeatCount; }}
	public float DeltaTime { get { return deltaTime; }}
	public float TotalTime { get { return totalTime; }}
	public long Iterations { get { return iterations; }}
	public bool Running { get { return running; }}
	
	protected virtual void OnTimer() {
		if (this.Timer != null) this.Timer(this, new SETimerArgs(this.delay, this.repeatCount, this.deltaTime, this.totalTime, this.iterations));
	}
	
	protected virtual void OnTimerCompleted() {
		if (this.TimerCompleted != null) this.TimerCompleted(this, new SETimerArgs(this.delay, this.repeatCount, this.deltaTime, this.totalTime, this.iterations));
	}
	
	private void Iteration() {
		this.iterations++;
		this.OnTimer();
		// The check runs after the increment, so with a count of 3 the third firing completes the
		// timer. Both events fire before the timer removes itself from the manager.
		if (this.repeatCount > 0 && this.iterations == this.repeatCount) {
			this.running = false;
			this.OnTimerCompleted();
			this.Destroy();
		}
	}
}
