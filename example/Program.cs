// Plays the engine's part, through the stand-in in stubs/UnityEngine, and that of one game script.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

// First scene: a GameObject with the TimeManager, and a timer run for three frames.
new GameObject ().AddComponent<TimeManager> ();
TimeManager first = TimeManager.TM;
int timer = TimeManager.TM.CreateTimer ();
TimeManager.TM.StartTimer (timer);
for (int i = 0; i < 3; i++) {
  Engine.RunFrame (0.5f);
}
Console.WriteLine ($"first scene: total {TimeManager.TM.GetTime (timer)}, unlogged {TimeManager.TM.GetUnloggedTime (timer)}");
Console.WriteLine ($"save: {TimeManager.TM.GetUnloggedTime (timer)} stored");
TimeManager.TM.RestartUnLoggedTime (timer);

// Second scene, with a TimeManager of its own that destroys itself.
SceneManager.LoadScene ("Second");
new GameObject ().AddComponent<TimeManager> ();
Engine.RunFrame (1f);
Console.WriteLine ($"second scene: same manager {TimeManager.TM == first}, total {TimeManager.TM.GetTime (timer)}, unlogged {TimeManager.TM.GetUnloggedTime (timer)}");

TimeManager.TM.StopTimer (timer);
Engine.RunFrame (1f);
Console.WriteLine ($"stopped, a frame later: total {TimeManager.TM.GetTime (timer)}");
TimeManager.TM.RestartTimer (timer);
Console.WriteLine ($"restarted: total {TimeManager.TM.GetTime (timer)}, unlogged {TimeManager.TM.GetUnloggedTime (timer)}, running {TimeManager.TM.IsTimerRunning (timer)}");
Console.WriteLine ($"unknown handle: {TimeManager.TM.GetTime (timer + 1)}");
