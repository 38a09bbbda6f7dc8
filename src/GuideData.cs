/*
 * Serializable data for a guide: a named guide holds an ordered list of steps, and each step has
 * an id, a name and the asset to show.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

[Serializable]
public class StepInfo
{
    public int ID;
    public string Name;
    public string AssetName;

    public override string ToString()
    {
        return string.Format("ID:{0} Name:{1} AssetName:{2}", ID, Name, AssetName );
    }
}

[Serializable]
public class GuideData
{
    public string GuideName = string.Empty;
    public List<StepInfo> Infos = new List<StepInfo>();
}
