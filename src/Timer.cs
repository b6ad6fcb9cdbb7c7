/*
 * Measures seconds on the level clock from a start point, leaving out paused spans, and fires a
 * repeating toggle. StartTimer resets state and records start. Pause and resume add each paused
 * span to paused_seconds. Elapsed time is Time.timeSinceLevelLoad minus start minus paused time.
 * Toggle returns true once each time timeDelay seconds pass after its last true, and counts those
 * hits in toggleCounter.
 */
using UnityEngine;

public class Timer : MonoBehaviour {

    private int toggleCounter;

    public bool isStarted;

    public bool isPaused;

    private float timeDelay;

	private double start = -1;
	private double startTime = -1;
	private double seconds = -1;


	double start_paused_seconds = -1;
	double paused_seconds = -1;

	public void ResetTimer()
	{
		isStarted = false;

		start_paused_seconds = 0;
		paused_seconds = 0;
		isPaused = false;

		start = Time.timeSinceLevelLoad;
		startTime = 0;
        toggleCounter = 0;
	}

    public void ResetToggleCounter()
    {
        toggleCounter = 0;
    }

    public void Stop()
    {
        ResetTimer();

        isPaused = false;
        isStarted = false;
    }

    
    public int GetToggleCount()
    {
        return toggleCounter;
    }

	public void StartTimer()
	{
        // A second call while running is ignored, so it never restarts a running timer.
        if (isStarted == true)
            return;

		ResetTimer();
		startTime = 0;

		start = Time.timeSinceLevelLoad;
        isStarted = true;
        isPaused = false;
	}

	public void pause()
	{
		start_paused_seconds = Time.timeSinceLevelLoad;
		isPaused = true;
        
    }

	public void resume()
	{
		isPaused = false;
		paused_seconds += ( Time.timeSinceLevelLoad - start_paused_seconds );
	}

    

    public void SetTimeDuration(float t)
    {
        timeDelay = t;
    }

    public float GetTimeDuration()
    {
        return timeDelay;
    }

    
    public void Increment(float t)
    {
        // A later start shortens the elapsed time. If start moves past the current time,
        // ResetTimer runs and clears isStarted.
        start += t;
        if (start > Time.timeSinceLevelLoad)
            ResetTimer();
        
    }

    public void Decrement(float t)
    {
        start -= t;
        if (start < 0)
            ResetTimer();

    }
    

    public int GetElapsedTime()
    {
        if( isPaused == false && isStarted == true ) 
        {
			seconds = Time.timeSinceLevelLoad - start - paused_seconds;
			return (int)seconds;
        }
        else
        {
            // While paused or not started, this returns the last value computed while running,
            // which stays -1 until the first such read.
            return (int)seconds;
        }
    }

    public float GetElapsedSeconds()
    {
        if (isPaused == false && isStarted == true)
        {
            seconds = Time.timeSinceLevelLoad - start - paused_seconds;
            return (float)seconds;
        }
        else
        {
            return (float)seconds;
        }
    }

    public bool Toggle()
    {
        if (isPaused == false && isStarted == true)
        {
            seconds = Time.timeSinceLevelLoad - start - paused_seconds;
            // With timeDelay 2 and startTime 0, a reading of 2.3 returns true and sets startTime
            // to 2.3, so the next true needs 4.3 or more.
            if (seconds - startTime >= timeDelay)
            {
                startTime = seconds;
                toggleCounter++;
                return true;
            }
            else
            {
                return false;
            }
        }
        else
        {
            return false;
        }
    }

}
