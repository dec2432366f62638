/*
 * Notification that stays open and builds its buttons from data. Show sets duration to -1, then
 * the base class shows it. Populate clears old buttons and copies sprites into ImageList. For
 * Notification_WithButton_Data it spawns one ButtonPrefab per Notification_Button_Data, wiring
 * each click to hide this notification, open the next one, and run the item's actions and
 * UnityEvents. Other data gets a single button that only hides.
 */
using System;
using Michsky.UI.ModernUIPack;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using static GlobalVariableEventTrigger;

public class NotificationWithButton : Notification
{
    public GameObject ButtonPrefab;
    public Transform ButtonTarget;

    protected override void Populate(Notification_Base_Data populate_data)
    {
        base.Populate(populate_data);
        // Old buttons are removed first, so repeated Populate calls do not stack buttons from
        // earlier notifications.
        Clean();

        // Sprites beyond ImageList's length are dropped; for example, three sprites and two images
        // fill images 0 and 1 only.
        for (int i = 0; i < populate_data.GetSpriteList().Count; i++)
        {
            if (ImageList.Count > i)
            {
                ImageList[i].sprite = populate_data.GetSpriteList()[i];
            }
        }

        if (populate_data is Notification_WithButton_Data)
        {
            foreach (Notification_Button_Data item in ((Notification_WithButton_Data)populate_data).ButtonList)
            {
                // Each check is evaluated when the button is built, not when it is clicked.
                foreach (Check check in item.CheckList)
                {
                    check.CheckResult();
                }


                GameObject bg = Instantiate(ButtonPrefab, ButtonTarget);

                ButtonManagerBasic bm = bg.GetComponent<ButtonManagerBasic>();
                // Registered first, so hiding and opening the next notification run before the
                // item's own actions and events on a click.
                bm.clickEvent.AddListener(() => { Hide(); if (item.NextNotification != null) { item.NextNotification.Show(); } });

                // The foreach variable is fresh on each iteration, so each listener invokes its
                // own action.
                foreach (Action itemevent in item.ButtonAction_List)
                {
                    bm.clickEvent.AddListener(() => { itemevent?.Invoke(); });
                }

                foreach (UnityEngine.Events.UnityEvent itemevent in item.ButtonEvent_List)
                {
                    bm.clickEvent.AddListener(() => { itemevent?.Invoke(); });
                }

                bm.buttonText = item.ButtonText;

                bm.UpdateUI();
            }
        }
        else
        {
            GameObject bg = Instantiate(ButtonPrefab, ButtonTarget);
            bg.GetComponent<ButtonManagerBasic>().clickEvent.AddListener(() => { Hide(); });
            bg.GetComponent<ButtonManagerBasic>().buttonText = "OK-";
        }
    }

    public override void Show(Notification_Base_Data populate_data)
    {
        // Writes into the caller's data object, so the -1 stays on it after this call.
        populate_data.duration = -1f;

        base.Show(populate_data);
    }

    public void Clean()
    {
        // Destroy is deferred to the end of the frame, so childCount stays fixed during the loop
        // and every child is reached.
        for (int i = 0; i < ButtonTarget.childCount; i++)
        {
            Destroy(ButtonTarget.GetChild(i).gameObject);
        }
    }
}
