using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A fresh program for one test: engine and game state reset, prefs in a temporary file, the log captured, the menu open.
/// </summary>
public sealed class Game : IDisposable
{
    public readonly StringWriter log = new StringWriter();
    readonly TextWriter output = Console.Out;
    readonly string prefs = Path.GetTempFileName();

    public Game(bool online = true)
    {
        foreach (Type type in new[] { typeof(Controller), typeof(Engine) }.SelectMany(t => t.Assembly.GetTypes()).Where(t => !t.Name.StartsWith("<") && !t.ContainsGenericParameters))
        {
            foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Where(f => !f.IsLiteral && !f.IsInitOnly))
                field.SetValue(null, null);
            if (type.TypeInitializer != null)
                RunTypeInitializer(type);
        }
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Environment.SetEnvironmentVariable("PLAYERPREFS_PATH", prefs);
        Application.internetReachability = online ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;
        Console.SetOut(log);
        Scenes.Register();
        Engine.Start("MainMenu");
        Engine.RunFrames(1);
    }

    /// <summary>Field initializers run again, as when a Unity player starts anew.</summary>
    static void RunTypeInitializer(Type type)
    {
        var method = new DynamicMethod("Initialize", null, Type.EmptyTypes, type.Module, true);
        ILGenerator il = method.GetILGenerator();
        il.Emit(OpCodes.Call, type.TypeInitializer);
        il.Emit(OpCodes.Ret);
        method.Invoke(null, null);
    }

    public static T Find<T>() where T : Component
    {
        return UnityEngine.Object.FindObjectOfType<T>();
    }

    /// <summary>Opens "Main" and runs through its countdown.</summary>
    public void Play()
    {
        Program.Click("Play");
        Engine.RunSeconds(3.1f);
        Assert.True(Controller.isStartGame);
    }

    /// <summary>Holds and releases on alternate frames, so the rocket stays at its height.</summary>
    public void Hover(float seconds)
    {
        for (int frame = 0; frame < seconds * 60; frame++)
        {
            Engine.mouseButton = frame % 2 == 0;
            Engine.RunFrames(1);
        }
        Engine.mouseButton = false;
    }

    /// <summary>Lets the rocket fall until it touches the floor.</summary>
    public void Crash()
    {
        Program.Run("1", false);
        Assert.False(Controller.isStartGame);
    }

    public void Dispose()
    {
        Console.SetOut(output);
        File.Delete(prefs);
    }
}
