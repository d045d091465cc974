/*
 * Checks TimeManager's timers through the engine's scene. Each test adds a new manager, creates
 * handles, runs frames with fixed deltas and compares totals, unlogged time and running state.
 * Time advances only in Engine.RunFrame, so each expected total is the sum of the deltas passed
 * while that timer ran.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// One class, since every test shares TimeManager.TM and the stand-in engine's scene.
public class TimeManagerTests
{
  private readonly TimeManager tm;

  public TimeManagerTests ()
  {
    // TM is static and shared by every test, so it is cleared before each new manager is added.
    TimeManager.TM = null;
    tm = new GameObject ().AddComponent<TimeManager> ();
  }

  [Fact]
  public void FirstManagerIsKeptThroughSceneLoadsAndCopiesDestroyThemselves ()
  {
    int timer = tm.CreateTimer ();
    tm.StartTimer (timer);
    // Loading a scene and adding a second manager must leave tm as TM, with the timer still
    // counting: one frame of 0.5 gives 0.5.
    SceneManager.LoadScene ("Second");
    new GameObject ().AddComponent<TimeManager> ();
    Engine.RunFrame (0.5f);
    Assert.Same (tm, TimeManager.TM);
    Assert.Equal (0.5f, TimeManager.TM.GetTime (timer));
  }

  [Fact]
  public void CreateTimerGivesNextHandleToStoppedTimerAtZero ()
  {
    for (int i = 0; i < 3; i++) {
      Assert.Equal (i, tm.CreateTimer ());
      Assert.False (tm.IsTimerRunning (i));
      Assert.Equal (0f, tm.GetTime (i));
      Assert.Equal (0f, tm.GetUnloggedTime (i));
    }
  }

  [Fact]
  public void FramesCountOnlyWhileTimerRuns ()
  {
    int running = tm.CreateTimer ();
    int stopped = tm.CreateTimer ();
    tm.StartTimer (running);
    tm.StartTimer (stopped);
    Engine.RunFrame (0.25f);
    tm.StopTimer (stopped);
    Engine.RunFrame (0.5f);
    Assert.True (tm.IsTimerRunning (running));
    Assert.False (tm.IsTimerRunning (stopped));
    // The running timer gets 0.25 + 0.5 = 0.75, while the stopped one keeps only the first frame's
    // 0.25.
    Assert.Equal (0.75f, tm.GetTime (running));
    Assert.Equal (0.25f, tm.GetTime (stopped));
  }

  [Fact]
  public void ReadsGiveTotalsAndUnknownHandleLogsError ()
  {
    int timer = tm.CreateTimer ();
    tm.StartTimer (timer);
    Engine.RunFrame (1f);
    Assert.Equal (1f, tm.GetTime (timer));
    Assert.Equal (1f, tm.GetUnloggedTime (timer));

    StringWriter errors = new StringWriter ();
    Console.SetError (errors);
    // Handles count up from 0, so timer + 1 has not been created yet.
    int unknown = timer + 1;
    Assert.Equal (-1f, tm.GetTime (unknown));
    Assert.Equal (-1f, tm.GetUnloggedTime (unknown));
    Assert.False (tm.IsTimerRunning (unknown));
    tm.StopTimer (unknown);
    tm.RestartTimer (unknown);
    tm.RestartUnLoggedTime (unknown);
    // Each of the six calls with the unknown handle must write exactly one line to the error
    // stream.
    Assert.Equal (6, errors.ToString ().Split ('\n', StringSplitOptions.RemoveEmptyEntries).Length);
  }

  [Fact]
  public void SaveZeroesUnloggedTimeAndKeepsTotal ()
  {
    int timer = tm.CreateTimer ();
    tm.StartTimer (timer);
    Engine.RunFrame (1f);
    // After 1 second, both totals are 1; this zeroes only the unlogged time, so the next 0.5 gives
    // a total of 1.5 and unlogged 0.5.
    tm.RestartUnLoggedTime (timer);
    Engine.RunFrame (0.5f);
    Assert.Equal (1.5f, tm.GetTime (timer));
    Assert.Equal (0.5f, tm.GetUnloggedTime (timer));
  }

  [Fact]
  public void RestartZeroesBothTotalsAndKeepsRunningOrStopped ()
  {
    int running = tm.CreateTimer ();
    int stopped = tm.CreateTimer ();
    tm.StartTimer (running);
    tm.StartTimer (stopped);
    Engine.RunFrame (1f);
    tm.StopTimer (stopped);
    // Both totals go to 0, but the running flag stays as it was: only the running timer gains the
    // next 0.5.
    tm.RestartTimer (running);
    tm.RestartTimer (stopped);
    Engine.RunFrame (0.5f);
    Assert.Equal (0.5f, tm.GetTime (running));
    Assert.Equal (0.5f, tm.GetUnloggedTime (running));
    Assert.Equal (0f, tm.GetTime (stopped));
    Assert.Equal (0f, tm.GetUnloggedTime (stopped));
  }
}
