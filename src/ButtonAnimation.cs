/*
 * Grows a label's font with a DOTween tween while hovered and shrinks it back afterwards,
 * optionally underlining it.
 */
using DG.Tweening;
using TMPro;
using UnityEngine;

public class ButtonAnimation : MonoBehaviour
{
    public TextMeshProUGUI Text;
    public Tween tween;
    public bool Underline;
    public float ExtraFontSize = 2f;
    public float AnimationTime = 0.3f;
    public float StartFont;

    public void Start()
    {
        // The resting size is captured once so hover end returns to it; e.g. 24 with ExtraFontSize
        // 2 grows to 26 over 0.3 s.
        StartFont = Text.fontSize;
    }

    public void OnHoverStart()
    {
        // Underline replaces any other style flags, and hover end sets Normal.
        if (Underline)
            Text.fontStyle = FontStyles.Underline;
        
        tween = Text.DOFontSize(StartFont + ExtraFontSize, AnimationTime);
    }

    public void OnHoverEnd()
    {        
        if (Underline)
            Text.fontStyle = FontStyles.Normal;
        
        tween = Text.DOFontSize(StartFont, AnimationTime);
    }

    public void Reset()
    {
        Text = GetComponentInChildren<TextMeshProUGUI>();
    }
}
