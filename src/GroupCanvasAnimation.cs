/*
 * Fades a CanvasGroup over half a second, to alpha 1 to show it and to alpha 0 to hide it.
 */
using DG.Tweening;
using UnityEngine;

public class GroupCanvasAnimation : MonoBehaviour
{
    float ShowValue = 1;
    float HideValue = 0;

    float AnimationTime = 0.5f;

    [SerializeField]
    CanvasGroup group;

    public void Hide()
    {
        group.DOFade(HideValue, AnimationTime).OnStart(OnHideBegin).OnComplete(OnHideComplete);
    }

    void OnHideBegin()
    {
        // Input is turned off when the fade starts, so the group can't be clicked while it fades
        // out.
        group.blocksRaycasts = false;
        group.interactable = false;
    }

    void OnHideComplete()
    {

    }

    public void Show()
    {
        group.DOFade(ShowValue, AnimationTime).OnStart(OnShowBegin).OnComplete(OnShowComplete);
    }

    void OnShowBegin()
    {
        // Input is turned on at the start of the fade-in rather than at its end.
        group.blocksRaycasts = true;
        group.interactable = true;
    }

    void OnShowComplete()
    {

    }

    void Reset()
    {
        group = GetComponent<CanvasGroup>();
    }
}
