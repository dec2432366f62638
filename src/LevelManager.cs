/*
 * Loads one file collection at a time from levelData into the FileContainer found on a registered
 * object. ShowNext and ShowPrev wrap around the list, and the file's open event resets it to the
 * first collection.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;

public class LevelManager : MonoBehaviour
{
    /// <summary>
    /// Starts at -1 so the first ShowNext lands on 0.
    /// </summary>
    int index = -1;

    public List<FileNote_Collection_Data> levelData;

    public RegisterableGameobjectData File_go;

    FileContainer File;
    EventContainer FileEventContainer;

    [SerializeField]
    private ReferenceID EventNextPageRef;
    [SerializeField]
    private ReferenceID EventPrevPageRef;
    [SerializeField]
    private ReferenceID EventOpenRef;
    [SerializeField]
    private ReferenceID EventCloseRef;
    [SerializeField]
    private ReferenceID EventChangePageRef;
    [SerializeField]
    private ReferenceID EventPageCountRef;

    public void ShowNext()
    {
        // With 3 entries, index 2 wraps to (2 + 1) % 3 = 0.
        index = (index + 1) % levelData.Count;
        File.ChangeFileCollection(levelData[index], true);
    }

    public void ShowPrev()
    {
        // From 0, or from the starting -1, this wraps to the last entry.
        index = index - 1 < 0 ? levelData.Count - 1 : index - 1;
        File.ChangeFileCollection(levelData[index], true);
    }

    public void ShowPage(int page)
    {
        // The page is not range checked, so an index outside levelData throws.
        index = page;
        File.ChangeFileCollection(levelData[index], true);
    }

    public void ShowPage()
    {
        index = 0;
        File.ChangeFileCollection(levelData[index], true);
    }

    // Start is called before the first frame update
    void Start()
    {
        // These components are resolved in Start, so calls made before Start find File unset.
        File = File_go.gameObject.GetComponent<FileContainer>();
        FileEventContainer = File_go.gameObject.GetComponent<EventContainer>();

        // Opening the file always restarts at the first collection.
        FileEventContainer.GetEvent<Registerable_Action>(EventOpenRef).OnTrigger += ShowPage;
    }

    // Update is called once per frame
    void Update()
    {

    }
}
