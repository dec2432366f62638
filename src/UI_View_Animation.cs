/*
 * Replays lists of DOTweenAnimation components for showing and hiding; each call rebuilds every
 * tween in the chosen list and plays it.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class UI_View_Animation : MonoBehaviour
{
    public List<DOTweenAnimation> ShowAnimation_List, HideAnimation_List;
    public void Show()
    {
        for(int i = 0; i < ShowAnimation_List.Count; i++)
        {
            ShowAnimation_List[i].RecreateTweenAndPlay();
        }
    }

    public void Hide()
    {
        for (int i = 0; i < HideAnimation_List.Count; i++)
        {
            HideAnimation_List[i].RecreateTweenAndPlay();
        }
    }
}
