/*
 * On-screen notification that writes a simple notification's header and description into its
 * labels and shows its view. Unless the duration is -1, it hides the view after that many seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class Notification : Notification_Base
{
    public List<TextMeshProUGUI> TextList;
    public List<Image> ImageList = new List<Image>();



    public Coroutine Routine;
    protected override void Populate(Notification_Base_Data populate_data)
    {
        Notification_Simple_Data data = (Notification_Simple_Data)populate_data;
        List<string> texts = new List<string>() { data.Header, data.Desc };
        for (int i = 0; i < texts.Count; i++)
        {
            // TextList needs at least two labels, one for Header and one for Desc.
            TextList[i].text = texts[i];
        }
    }

    public override void Show(Notification_Base_Data populate_data)
    {
        // Stopping the running timer keeps an earlier notification's countdown from hiding this
        // one early.
        if(Routine != null){
            StopCoroutine(Routine);
            Routine = null;
        }
        Populate(populate_data);
        View.Show();

        Routine = StartCoroutine(StartNotification(populate_data.duration));
    }

    public IEnumerator StartNotification(float timer){
        if(timer != -1){
            yield return new WaitForSeconds(timer);
            Hide();
        }
    }

    public override void Hide()
    {
        View.Hide();
    }
}
