/*
 * Maps ReferenceIDs to GameObjects set in the inspector: GetPair builds PairDict from PairList on
 * first use, then looks the ID up.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class PairContainer : MonoBehaviour
{
    [Serializable]
    public class Pair
    {
        public ReferenceID ID;
        public GameObject Go;
    }

    public bool init;

    public List<Pair> PairList = new List<Pair>();

    public Dictionary<ReferenceID, GameObject> PairDict = new Dictionary<ReferenceID, GameObject>();

    public GameObject GetPair(ReferenceID Id)
    {
        if (!init)
        {
            Populate();
        }

        // An unknown ID returns null rather than throwing.
        PairDict.TryGetValue(Id, out GameObject r);
        return r;
    }

    public void Populate()
    {
        init = true;
        for (int i = 0; i < PairList.Count; i++)
        {
            // Dictionary.Add throws ArgumentException on a repeated ID, so each ID may appear only
            // once in PairList.
            PairDict.Add(PairList[i].ID,PairList[i].Go);
        }
    }
}
