using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Boots the game as the host does, with saved data in a folder of the test's own.
/// </summary>
public static class GameBoot
{
    private static string m_folder;

    /// <summary>Points saved data at a new empty folder, forgets the running game and removes the previous folder
    /// (the last one goes when the tests end).</summary>
    public static void NewDataFolder()
    {
        string l_previous = m_folder;
        m_folder = Path.Combine(Path.GetTempPath(), "gametest_" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(m_folder);
        Environment.SetEnvironmentVariable("GAME_DATA_PATH", m_folder);
        Restart();
        if (l_previous == null)
        {
            AppDomain.CurrentDomain.ProcessExit += (a_sender, a_args) => Directory.Delete(m_folder, true);
        }
        else
        {
            Directory.Delete(l_previous, true);
        }
    }

    /// <summary>As if the process ended and started again: the engine, every singleton of the game, every static
    /// event handler and flag (static bool), the billing stand-in's state and any remote variable a test set are forgotten.
    /// The old game's finalizers (TimerManager saves its timers in one) run here, and what they store is forgotten too.</summary>
    public static void Restart()
    {
        EngineLoop.Reset();
        Unibiller.TestApprovePurchases = false;
        typeof(Unibiller).GetField("m_initialised", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, false);
        c_remoteVariables.SetValue(null, null);
        ClearStatics();
        GC.Collect();
        GC.WaitForPendingFinalizers();
        ClearStatics();
    }

    /// <summary>Forgets every singleton, static event handler and static flag of the game.</summary>
    private static void ClearStatics()
    {
        foreach (Type l_type in typeof(GameController).Assembly.GetTypes())
        {
            if (l_type.IsGenericTypeDefinition || l_type.IsValueType)
            {
                continue;
            }
            foreach (FieldInfo l_field in l_type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
            {
                if ((l_field.FieldType == l_type || l_field.FieldType == typeof(bool) || typeof(Delegate).IsAssignableFrom(l_field.FieldType)) && l_field.IsInitOnly == false && l_field.IsLiteral == false)
                {
                    l_field.SetValue(null, null);
                }
            }
        }
    }

    private static readonly FieldInfo c_remoteVariables = typeof(RGPlugins.PluginsManager).GetField("m_variables", BindingFlags.Static | BindingFlags.NonPublic);

    /// <summary>Sets a remote variable as the remote-config server would serve it, until the next restart.</summary>
    public static void RemoteVariable(string a_key, string a_value)
    {
        RGPlugins.PluginsManager.GetVariableValue(a_key);
        ((System.Collections.Generic.Dictionary<string, string>)c_remoteVariables.GetValue(null))[a_key] = a_value;
    }

    /// <summary>Creates the first scene's objects as the host does, (GameManagerController) with GameController and
    /// the IAPManager with its products asset, and steps the given frames.</summary>
    public static void Launch(int a_frames)
    {
        GameObject l_controller = new GameObject("(GameManagerController)");
        l_controller.AddComponent<GameController>();
        Scene.Set(new GameObject("IAPManager").AddComponent<IAPManager>(), "m_productsData", Resources.Load("IAP/Productsdata", typeof(UFZProductsdata)));
        Step(a_frames);
    }

    /// <summary>Steps the player loop.</summary>
    public static void Step(int a_frames)
    {
        for (int i = 0; i < a_frames; i++)
        {
            EngineLoop.Step();
        }
    }

    /// <summary>Ends the run the way the host does: OnApplicationQuit, every object destroyed, data written.</summary>
    public static void Quit()
    {
        EngineLoop.Shutdown();
        Restart();
    }
}
