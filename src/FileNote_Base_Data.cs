/*
 * Base asset for a file note: its ID, category, sort priority, UI prefab and notification, plus
 * helpers that collect the note and spawn its UI.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "data", menuName = "Data/File/FileNote", order = 1)]
public class FileNote_Base_Data : ScriptableObject {
    public ReferenceID ID;
    public FileCategoryData Category;
    public int OrderPriority;

    public GameObject UI_Prefab;
    [Space(40)]
    public Notification_Base_Data Notification;
    public void Collect(RegisterableGameobjectData File){
        File.gameObject.GetComponent<FileContainer>().Collect(this);
    }
    public GameObject BuildUI(Transform target){
        return Instantiate(UI_Prefab, target);
    }
}
