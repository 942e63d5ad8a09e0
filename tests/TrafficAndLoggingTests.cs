/*
 * Covers two behaviours. RemoveAllCars moves the spawner to local (10000,0,0). With a delay it
 * returns it, but without one it leaves it there. _Debug.EnableLogs decides whether design events,
 * warnings and errors reach the console at all. Printed captures standard output and error
 * together.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;
using static UnityEngine.EngineHost;

// The traffic spawner, the logging switch and design events.
public class TrafficAndLoggingTests
{
    [Fact]
    public void RemoveAllCarsParksTheSpawnerAsideAndOnlyADelayBringsItBack()
    {
        using var s = new Scene();
        var spawner = Scene.Add<ITSCarSpawnerController>("Spawner").transform;
        Frame();
        ITSCarSpawnerController.Instance.RemoveAllCars(1f);
        // With a one-second delay, the spawner is still parked at 0.9 s and back at the origin by
        // 1.1 s.
        Run(0.9f);
        Assert.Equal(new Vector3(10000, 0, 0), spawner.localPosition);
        Run(0.2f);
        Assert.Equal(Vector3.zero, spawner.localPosition);
        ITSCarSpawnerController.Instance.RemoveAllCars();
        // Without a delay, the spawner stays parked even after 30 seconds.
        Run(30);
        Assert.Equal(new Vector3(10000, 0, 0), spawner.localPosition);
    }

    static string Printed(Action action)
    {
        // Both writers go to one StringWriter and are restored in finally, so a throwing action
        // cannot leave the console captured.
        TextWriter out0 = Console.Out, err0 = Console.Error, w = new StringWriter();
        Console.SetOut(w);
        Console.SetError(w);
        try { action(); }
        finally { Console.SetOut(out0); Console.SetError(err0); }
        return w.ToString();
    }

    [Fact]
    public void DesignEventsAndOutcomesAreLoggedOnlyWhileLogsAreOn()
    {
        using var s = new Scene();
        Assert.Contains("Design event: GamePlay:RestartTennis", Printed(() => GAManager.Instance.LogDesignEvent("GamePlay:RestartTennis")));
        // Logging is off only inside the try, and finally switches it back on for later tests.
        _Debug.EnableLogs = false;
        try
        {
            // Empty output means nothing at all was written, not even the warning and error,
            // although TaskComplete still runs.
            Assert.Equal("", Printed(() =>
            {
                SingeltonBase<GAManager>.Instance.LogDesignEvent("GamePlay:RotatingAntenna");
                _Debug.LogWarning("warning");
                _Debug.LogError("error");
                s.Quest.TaskComplete(false);
            }));
        }
        finally { _Debug.EnableLogs = true; }
        // The failed task still marks the scene lost while logging is off.
        Assert.True(s.Lost);
    }
}
