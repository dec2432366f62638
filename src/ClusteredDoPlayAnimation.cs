/*
 * Plays a group of DOTweenAnimation components forward or backward together.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class ClusteredDoPlayAnimation : MonoBehaviour
{
    public List<DOTweenAnimation> TweenList = new List<DOTweenAnimation>();
    public List<Tween> TweenList_temp = new List<Tween>();
    public void SearchForTweens()
    {
        // Appends every DOTweenAnimation on this object and its children to the existing list.
        TweenList.AddRange(GetComponentsInChildren<DOTweenAnimation>());
    }

    public void DoForward()
    {
        // TweenList_temp is empty only before the first forward play, so the first call rebuilds
        // each tween and later calls replay the existing ones.
        if (TweenList_temp.Count == 0)
        {
            foreach (var tween in TweenList)
            {
                tween.RecreateTweenAndPlay();
                TweenList_temp.Add(tween.tween);
            }
        }
        else
        {
            foreach (var tween in TweenList)
            {
                tween.DOPlayForward();
            }
        }
    }

    public void DoBackwards()
    {
        foreach (var tween in TweenList)
        {
            tween.DOPlayBackwards();
        }
    }
}
