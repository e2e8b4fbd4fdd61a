using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The engine's frame loop, MainObjControl.Instant and MainState are shared, so tests run one by one.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Objects made through NewObject are set inactive after each test, which ends their coroutines
/// and updates.
/// </summary>
public abstract class SceneTest : IDisposable
{
    readonly List<GameObject> listRoot = new List<GameObject>();

    protected GameObject NewObject(string name)
    {
        GameObject obj = new GameObject(name);
        listRoot.Add(obj);
        return obj;
    }

    public void Dispose()
    {
        foreach (GameObject obj in listRoot)
            obj.SetActive(false);
    }
}
