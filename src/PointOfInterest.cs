/*
 * Builds one button per ButtonList entry under target, wiring its click to that entry's events and
 * setting an optional sprite and the label. The hide flags switch the matching child buttons on
 * and off. Once every entry is hidden, it raises OnEveryButtonHidden and deactivates its own
 * object.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.Events;

public class PointOfInterest : MonoBehaviour
{
    public GameObject ButtonPrefab;

    public Sprite mainSprite;
    public Image mainImage;

    [System.Serializable]
    public class PointOfInterestButton
    {
        public string id;
        public string displayText;
        public Sprite image;

        public List<UnityEvent> OnClickList;

        public bool hide;

        public void TriggerEvents()
        {
            // Invokes the entry's events in list order.
            for (int i = 0; i < OnClickList.Count; i++)
            {
                OnClickList[i].Invoke();
            }
        }
    }
    public List<PointOfInterestButton> ButtonList = new List<PointOfInterestButton>();

    public Transform target;

    // Start is called before the first frame update
    void Start()
    {
        Populate();
    }

    public void Populate()
    {
        // An empty list leaves the existing children and the main sprite as they are.
        if (ButtonList.Count == 0) return;

        // Children are collected first and then destroyed, because destroying during the
        // childCount loop would shift the indices.
        List<GameObject> children = new List<GameObject>();

        for (int i = 0; i < target.childCount; i++)
        {
            children.Add(target.GetChild(i).gameObject);
        }
        for (int i = 0; i < children.Count; i++)
        {
            // Immediate destruction means the new buttons take child indices from 0 in the same
            // frame, which UpdateHideStatus relies on through GetChild(i).
            DestroyImmediate(children[i]);
        }

        for (int i = 0; i < ButtonList.Count; i++)
        {
            GameObject temp = Instantiate(ButtonPrefab, target);
            temp.GetComponentInChildren<Button>()?.onClick.AddListener(ButtonList[i].TriggerEvents);
            if (ButtonList[i].image)
            {
                temp.GetComponentInChildren<Image>().sprite = ButtonList[i].image;
            }
            temp.GetComponentInChildren<TextMeshProUGUI>().text = ButtonList[i].displayText;
        }

        mainImage.sprite = mainSprite;

        UpdateHideStatus();

    }

    public UnityEvent OnEveryButtonHidden;

    public void UpdateHideStatus()
    {
        // Stays true only if no entry is visible. An empty ButtonList therefore counts as all
        // hidden.
        bool active = true;
        for (int i = 0; i < ButtonList.Count; i++)
        {
            target.GetChild(i).gameObject.SetActive(!ButtonList[i].hide);

            if (!ButtonList[i].hide)
            {
                active = false;
            }
        }

        if (active)
        {
            OnEveryButtonHidden.Invoke();
            gameObject.SetActive(false);
        }
    }

    public void HideButton(int index)
    {
        ButtonList[index].hide = true;
        UpdateHideStatus();
    }

    public void ShowButton(int index)
    {
        ButtonList[index].hide = false;
        UpdateHideStatus();
    }







}
