// Stand-in for the Unity engine, not Unity itself: only the members that src/TimeManager.cs and
// example/ call, enough to host a MonoBehaviour, send it Awake and Update and load a scene.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
  public class Object
  {
    // The GameObject leaves the scene and gets no more Update.
    public static void Destroy (Object obj)
    {
      GameObject.scene.Remove (obj as GameObject);
    }

    // The GameObject, or a component's GameObject, is kept through scene loads.
    public static void DontDestroyOnLoad (Object target)
    {
      GameObject gameObject = target as GameObject ?? ((Component)target).gameObject;
      gameObject.kept = true;
    }
  }

  public class Component : Object
  {
    public GameObject gameObject { get; internal set; }
  }

  public class MonoBehaviour : Component
  {
  }

  public class GameObject : Object
  {
    // The open scene: every GameObject that has not been destroyed.
    internal static readonly List<GameObject> scene = new List<GameObject> ();
    internal readonly List<Component> components = new List<Component> ();
    internal bool kept;

    public GameObject ()
    {
      scene.Add (this);
    }

    // Creates the component and sends it Awake at once, as Unity does.
    public T AddComponent<T> () where T : Component, new ()
    {
      T component = new T ();
      component.gameObject = this;
      components.Add (component);
      Engine.Send (component, "Awake");
      return component;
    }
  }

  public static class Time
  {
    public static float deltaTime { get; internal set; }
  }

  public static class Debug
  {
    public static void LogError (object message)
    {
      Console.Error.WriteLine (message);
    }
  }

  // The stand-in's own: Unity runs its frames itself and has no public method for one.
  public static class Engine
  {
    // Sets Time.deltaTime and sends Update to each component of every GameObject in the scene.
    public static void RunFrame (float deltaTime)
    {
      Time.deltaTime = deltaTime;
      foreach (GameObject gameObject in GameObject.scene.ToArray ()) {
        foreach (Component component in gameObject.components) {
          Send (component, "Update");
        }
      }
    }

    // Awake and Update are private, so they are called by name, as the engine does.
    internal static void Send (Component component, string message)
    {
      MethodInfo method = component.GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
      method?.Invoke (component, null);
    }
  }
}

namespace UnityEngine.SceneManagement
{
  public static class SceneManager
  {
    // Destroys every GameObject that was not kept with DontDestroyOnLoad.
    public static void LoadScene (string sceneName)
    {
      GameObject.scene.RemoveAll (gameObject => !gameObject.kept);
    }
  }
}
