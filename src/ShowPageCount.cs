/*
 * Shows the current page and the page total in two text fields. It subscribes in Start to the two
 * int events that carry them.
 */
using TMPro;
using UnityEngine;

public class ShowPageCount : MonoBehaviour
{
    public TextMeshProUGUI CurrentPageText;
    public TextMeshProUGUI TotalPageText;
    public FileContainer File;

    public EventContainer EventContainer;

    [SerializeField]
    private ReferenceID EventChangePageRef;
    [SerializeField]
    private ReferenceID EventPageCountRef;

    private void Start()
    {
        EventContainer.GetEvent<Registerable_Action_Int>(EventChangePageRef).OnTriggerInt += UpdateCurrentPage;
        EventContainer.GetEvent<Registerable_Action_Int>(EventPageCountRef).OnTriggerInt += UpdatePageCount;
    }

    public void UpdatePageCount(int value)
    {
        // The total is shown unchanged.
        TotalPageText.text = value.ToString();
    }

    public void UpdateCurrentPage(int value)
    {
        // Shown one higher than the value received, so a value of 0 displays as "1".
        CurrentPageText.text = (value + 1).ToString();
    }

}
