using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

// The engine stand-in keeps its scene, time and prefs in static state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts on an empty scene with no prefs and the stand-ins' test switches off.</summary>
public abstract class EngineTest
{
    protected EngineTest()
    {
        PlayerPrefs.DeleteAll();
        FrameLoop.Clear();
        AdNetwork.asked.Clear();
        IAPButton.pays = false;
        All_Ads_Manager.videoWatched = false;
    }

    /// <summary>Frames of a quarter second, whatever scene is asked for meanwhile.</summary>
    protected static void Frames(float seconds)
    {
        for (int i = 0; i < seconds * 4; i++) FrameLoop.Run(0.25f);
    }
}
