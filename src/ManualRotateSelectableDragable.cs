/*
 * Shows the rotate and reset controls only while the selected object has both RotateByMouse and
 * SelectableGameobject. It listens to SelectObject's selection changes between OnEnable and
 * OnDisable. The rotate buttons forward to the last qualifying object's rotator.
 */
using UnityEngine;

public class ManualRotateSelectableDragable : MonoBehaviour
{
    public RegisterableGameobjectData SelectableManager;
    SelectObject select;

    public GameObject UIContainerRotator;
    public GameObject UIContainerReset;

    public RotateByMouse mouseRotatorTemp;
    void Start()
    {
        // Both controls start hidden until a selection arrives.
        UIContainerRotator.SetActive(false);
        UIContainerReset.SetActive(false);
    }

    private void OnEnable()
    {
        // The SelectObject is looked up only once and reused on each later enable.
        if (!select)
        {
            select = SelectableManager.gameObject.GetComponent<SelectObject>();
        }
        select.OnCurrentSelectedChanged += UpdateSelection;
    }

    private void OnDisable()
    {
        select.OnCurrentSelectedChanged -= UpdateSelection;

    }

    public void UpdateSelection(GameObject selectionGO)
    {
        // A null selection means nothing is selected, so both controls hide.
        if (selectionGO == null)
        {
            UIContainerRotator.SetActive(false);
            UIContainerReset.SetActive(false);
            return;
        }

        if (selectionGO.GetComponent<RotateByMouse>() && selectionGO.GetComponent<SelectableGameobject>())
        {
            // The rotator stays stored after deselection. The rotate methods need a qualifying
            // selection to have happened first, because this field starts unset.
            mouseRotatorTemp = selectionGO.GetComponent<RotateByMouse>();

            UIContainerRotator.SetActive(true);
            UIContainerReset.SetActive(true);
        }
        else
        {
            UIContainerReset.SetActive(false);
            UIContainerRotator.SetActive(false);
        }


    }

    public void ResetSelection()
    {
        select.ResetSelection();
    }

    public void RotateRight()
    {
        mouseRotatorTemp.RotateRight();
    }

    public void RotateLeft()
    {
        mouseRotatorTemp.RotateLeft();
    }

    public void RotateUp()
    {
        mouseRotatorTemp.RotateUp();
    }

    public void RotateDown()
    {
        mouseRotatorTemp.RotateDown();
    }

    public void RotateSpinRight()
    {
        mouseRotatorTemp.RotateSpinRight();
    }

    public void RotateSpinLeft()
    {
        mouseRotatorTemp.RotateSpinLeft();
    }


}
