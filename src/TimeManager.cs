using UnityEngine;
using System.Collections.Generic;

// I made this its own class so that if need be I can modify each timer individually.
public class TimeStat
{
  public float currentTime;
  public float unLoggedTime; // The amount of time that has passed since the stat was last logged.
  public bool timerRunning;
  public int indexInTimerList; // used to access individual timers. used to return the time to the instance the TimeManager was
                               // created in.

  public TimeStat (int index)
  {
    indexInTimerList = index;
    currentTime = 0;
    unLoggedTime = 0;
    timerRunning = false;
  }

  // Starts the individual timer.
  public void StartTimer ()
  {
    timerRunning = true;
  }

  // Stops the individual timer.
  public void StopTimer ()
  {
    timerRunning = false;
  }

  // Resets the time.
  public void RestartTimer ()
  {
    currentTime = 0;
    unLoggedTime = 0;
  }

  // Returns the current time since the timer was started + any additional time it was started. returns 0 if restart was called. Use this for
  // time that has passed since the start of the level/gameplay, but not since the last save.
  public float GetCurrentTime()
  {
    return currentTime;
  }

  // Returns the amount of time since the unlogged time was last reset.
  public float GetUnloggedTime()
  {
    return unLoggedTime;
  }


}

// Time manager singleton based off of the sound manager so that all my scenes can access it and have a recognizable timer.
// It handles the number of timers and time increments. I changed the sound manager a lot though so that it's useable and
// it could have many different timers instead of one set in it.
public class TimeManager : MonoBehaviour {

	public static TimeManager TM = null;

  private int totalTimersCreated;
  private List<TimeStat> timerList;

  void Awake () {
    // First instance becomes TM and survives scene loads; any later copy destroys its own
    // GameObject so only one set of timers keeps counting.
    if (TM == null)
    {
      TM = this;
      DontDestroyOnLoad(this);
    }
    else if (TM != this)
    {
      Destroy (gameObject);
    }
    // This still runs on a duplicate that is being destroyed, so TM's list is never touched by it.
    timerList = new List<TimeStat> ();
    totalTimersCreated = 0;
  }

  void Update () {
    for (int i = 0; i < timerList.Count; i++) {
      if (timerList [i].timerRunning) {
        // Both totals grow by the same frame delta, so currentTime minus unLoggedTime is the time
        // already saved. Example: after 10 s running and a save at 6 s, currentTime is 10 and
        // unLoggedTime is 4.
        timerList [i].currentTime += Time.deltaTime;
        timerList [i].unLoggedTime += Time.deltaTime;
      }
    }
  }

  // Returns the index of the timer
  public int CreateTimer()
  {
    // Timers are never removed, so the list count is the next free index and the returned handle
    // stays valid for the manager's lifetime.
    int toReturn = timerList.Count;
    timerList.Add (new TimeStat(toReturn));
    return toReturn;
  }

  // Starts the timer at the index.
  public void StartTimer(int timerIndex)
  {
    // No range check here, unlike the other accessors; an index past the list throws from List
    // instead of logging.
    timerList [timerIndex].StartTimer ();
  }

  // Gets the current time of the timer at the index, returns -1 if the index doesn't exist.
  public float GetTime(int timerIndex)
  {
    // Only the upper bound is checked, so a negative index still reaches the list indexer and
    // throws.
    if (timerIndex <= timerList.Count - 1) {
      return timerList [timerIndex].GetCurrentTime ();
    } else {
      Debug.LogError ("tried to get the time from a timer that no longer exists!");
      return -1.0f;
    }
  }

  // Gets the amount of time in the timer since its unlogged time was last reset, returns -1 if the index doesn't exist.
  public float GetUnloggedTime(int timerIndex)
  {
    if (timerIndex <= timerList.Count - 1) {
      return timerList [timerIndex].GetUnloggedTime ();
    } else {
      Debug.LogError ("tried to get the time from a timer that no longer exists!");
      return -1.0f;
    }
  }

  // Resets the unlogged time once it has been saved, so that it won't save double data.
  public void RestartUnLoggedTime(int timerIndex)
  {
    if (timerIndex <= timerList.Count - 1) {
      // Call only after the value from GetUnloggedTime has been stored; currentTime is left as is.
      timerList [timerIndex].unLoggedTime = 0;
    } else {
      Debug.LogError ("tried to get the time from a timer that no longer exists!");
    }
  }

  // Returns whether or not the timer is running.
  public bool IsTimerRunning(int timerIndex)
  {
    if (timerIndex <= timerList.Count - 1) {
      return timerList [timerIndex].timerRunning;
    } else {
      Debug.LogError ("tried to get the time from a timer that no longer exists!");
      return false;
    }
  }

  // Stops the timer.
  public void StopTimer(int timerIndex)
  {
    if (timerIndex <= timerList.Count - 1) {
      timerList[timerIndex].StopTimer ();
    } else {
      Debug.LogError ("tried to get the time from a timer that no longer exists!");
    }
  }

  public void RestartTimer(int timerIndex)
  {
    if (timerIndex <= timerList.Count - 1) {
      // Clears both totals but leaves timerRunning unchanged, so a running timer keeps counting
      // from zero.
      timerList[timerIndex].RestartTimer ();
    } else {
      Debug.LogError ("tried to get the time from a timer that no longer exists!");
    }
  }

}
