using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Host;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The program started in-process on a scene, as `player --scene` starts it, with its own saved
/// values file; commands go through the player's own command reader. A new Run on the same file
/// is a restart: the engine and the game's static state begin again.
/// </summary>
public sealed class Run : IDisposable
{
    private readonly StringWriter m_Output = new StringWriter();
    private readonly TextWriter m_Console = Console.Out;

    public readonly string Prefs;

    public Run(string scene, string prefs = null, string ping = "127.0.0.1", Action beforeStart = null)
    {
        Prefs = prefs ?? Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".prefs");
        Console.SetOut(m_Output);
        Engine.Reset();
        ResetStatics(typeof(MenuSys).Assembly);
        PlayerPrefs.FilePath = Prefs;
        Scenes.PingAddress = ping;
        Scenes.Register();
        beforeStart?.Invoke();
        Engine.LoadScene(scene);
    }

    public string Log
    {
        get { return m_Output.ToString(); }
    }

    public IReadOnlyList<GUI.Call> Frame
    {
        get { return Engine.LastFrame; }
    }

    public Run Do(params string[] commands)
    {
        foreach (string command in commands)
        {
            Program.Execute(command);
        }
        return this;
    }

    public GUI.Call Find(string name)
    {
        return Frame.FirstOrDefault(c => c.Name == name || c.Text == name);
    }

    public bool Drawn(string name)
    {
        return Find(name) != null;
    }

    public static T Get<T>() where T : UnityEngine.Object
    {
        return (T)UnityEngine.Object.FindObjectOfType(typeof(T));
    }

    public void Dispose()
    {
        Console.SetOut(m_Console);
        Assert.Empty(Engine.Exceptions);
    }

    private static Dictionary<FieldInfo, object> s_Initial;

    /// <summary>
    /// What a new process would have: every static field of the game back to the value it had
    /// before the game first ran.
    /// </summary>
    private static void ResetStatics(Assembly assembly)
    {
        if (s_Initial == null)
        {
            s_Initial = new Dictionary<FieldInfo, object>();
            foreach (Type type in assembly.GetTypes().Where(t => !t.ContainsGenericParameters))
            {
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(type.TypeHandle);
                foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!field.IsLiteral && !field.IsInitOnly)
                    {
                        s_Initial[field] = field.GetValue(null);
                    }
                }
            }
        }
        foreach (KeyValuePair<FieldInfo, object> initial in s_Initial)
        {
            initial.Key.SetValue(null, initial.Value);
        }
    }
}
