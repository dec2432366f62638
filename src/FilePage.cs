/*
 * Lays out file notes and categories as the pages of a file view. A category is built into its
 * temporary container and added either to the paged list or to a side list pinned under
 * TargetLeft. A note is built, measured once layout has run, and handed to the category its data
 * names. NextPage and PrevPage first step inside the current category, then move across categories
 * in list order, wrapping at both ends. ShowCategory moves the shown category under Target and
 * sends the old one back to its own container. The global page number and total are summed over
 * all paged categories and sent out through events whenever any category reports a change.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FilePage : MonoBehaviour
{

    [SerializeField]
    private EventContainer EventContainer; 
    /// <summary>
    /// The category shown under Target. It is null until the first ShowCategory call.
    /// </summary>
    public FileCategory CurrentCategory;
    public Transform Target;
    public Transform TargetLeft;

    public Transform TempContainerNote;
    public Transform TempContainerCategory;

    // All NoteContainer
    public List<RectTransform> TempContainerList = new List<RectTransform>();
    /// <summary>
    /// Paged categories in reading order. Page numbering and wrap-around both follow this order.
    /// </summary>
    public List<FileCategory> FileCategory_List = new List<FileCategory>();
    /// <summary>
    /// Categories pinned under TargetLeft. They are left out of paging, but GetCategory still
    /// searches them and RemoveContent still destroys them.
    /// </summary>
    public List<FileCategory> RedirectedCat_List = new List<FileCategory>();

    [SerializeField]
    private ReferenceID EventChangeCurrentPageRef;
    [SerializeField]
    private ReferenceID EventChangePageCountRef;

    public void NextPage()
    {
        // Paging stays inside the current category while it has pages left in that direction.
        if (CurrentCategory && CurrentCategory.HasNext())
        {
            CurrentCategory.NextPage();
            return;
        }

        int curID = CurrentCategoryId();
        // -1 means there is no current category, or it is a pinned one outside the paged list. The
        // view then jumps to the first category without choosing a page.
        if (curID == -1)
        {
            if (FileCategory_List.Count != 0)
            {
                ShowCategory(FileCategory_List[0]);
            }

            return;
        }

        // With 3 categories and the last one finished, (2 + 1) % 3 = 0 wraps to the first
        // category, which opens at its first page.
        FileCategory next = FileCategory_List[(curID + 1) % FileCategory_List.Count];
        ShowCategory(next);
        next.ShowPage(next.FirstPage());
    }

    /// <summary>
    /// The incoming value is ignored. The total is recomputed over every category, so listeners get
    /// the file-wide count rather than one category's own count.
    /// </summary>
    public void UpdatePageCount(int value)
        => EventContainer.GetEvent<Registerable_Action_Int>(EventChangePageCountRef).OnTriggerInt?.Invoke(GetPageCount());
    public void UpdateCurrentPage(int value)
        => EventContainer.GetEvent<Registerable_Action_Int>(EventChangeCurrentPageRef).OnTriggerInt?.Invoke(GetCurrentPage());


    public int GetCurrentPage()
    {
        int currentPage = 0;
        // Sums the pages of every category before the current one, counting an empty category as
        // one page. For example, with categories of 3, 0 and 2 pages and the third one current at
        // page 1, the result is 3 + 1 + 1 = 5.
        for (int i = 0; i < CurrentCategoryId(); i++)
        {
            currentPage += (FileCategory_List[i].PageList.Count == 0) ? 1 : FileCategory_List[i].PageList.Count;
        }
        // Without a current category the index is -1, so the loop adds nothing and the result is
        // 0.
        if (CurrentCategory)
            currentPage += CurrentCategory.CurrentPage;
        else
            currentPage = 0;

        return currentPage;
    }

    /// <summary>
    /// Adds up the pages of all categories, counting an empty category as one page, as
    /// GetCurrentPage does.
    /// </summary>
    public int GetPageCount()
    {
        int pageCount = 0;
        for (int i = 0; i < FileCategory_List.Count; i++)
        {
            pageCount += (FileCategory_List[i].PageList.Count == 0) ? 1 : FileCategory_List[i].PageList.Count;
        }
        return pageCount;
    }

    public void PrevPage()
    {
        if (CurrentCategory && CurrentCategory.HasPrev())
        {
            CurrentCategory.PrevPage();
            return;
        }

        int curID = CurrentCategoryId();
        if (curID == -1)
        {
            if (FileCategory_List.Count != 0)
            {
                ShowCategory(FileCategory_List[0]);
            }
            return;
        }

        // Stepping back from index 0 wraps to the last category.
        int prevID = curID - 1 < 0 ? FileCategory_List.Count - 1 : curID - 1;
        FileCategory prev = FileCategory_List[prevID];

        ShowCategory(prev);
        // The category opens at its last page, so paging backwards continues from the end of the
        // previous category.
        prev.ShowPage(prev.LastPage());
    }

    public int CurrentCategoryId()
    {
        for (int i = 0; i < FileCategory_List.Count; i++)
        {
            if (FileCategory_List[i] == CurrentCategory)
                return i;
        }

        return -1;
    }


    public void BuildContent(FileNote_Base_Data Data)
    {
        StartCoroutine(StartBuildContent(Data));
    }


    public void BuildCategory(FileNote_Base_Data Data, bool StickOnMainSide = false)
    {
        StartCoroutine(StartBuildCategory(Data, StickOnMainSide));
    }

    #region NoteContainer

    /// <summary>
    /// Builds one note. Its category must already be in one of the two lists when the coroutine
    /// resumes, because GetCategory returns null otherwise.
    /// </summary>
    public IEnumerator StartBuildContent(FileNote_Base_Data Data)
    {
        // Wait for all Updates to make the RectTransform Height work + Dynamic UI Changes
        yield return new WaitForEndOfFrame();

        // Build UI inside temp NoteContainer

        GameObject go = Data.BuildUI(TempContainerNote);

        go.transform.SetParent(TempContainerNote);


        // Populate Data 
        go.GetComponent<FileNote>().Populate(Data);
        go.GetComponent<FileNote>().SetTempContainer(TempContainerNote);

        // The note is recorded here so that RemoveContent can destroy it later.
        TempContainerList.Add(go.GetComponent<RectTransform>());


        // Wait for all Updates to make the RectTransform Height work + Dynamic UI Changes
        yield return new WaitForEndOfFrame();

        // Get Height
        float height = go.GetComponent<RectTransform>().rect.height;

        // The height is read after a second end-of-frame wait, once layout has sized the note, and
        // is passed to the category together with the note.
        GetCategory(Data.Category).AddContent(go, Data, height);
    }

    #endregion

    #region CategoryContainer
    public IEnumerator StartBuildCategory(FileNote_Base_Data Data, bool StickOnMainSide = false)
    {
        GameObject go = Data.BuildUI(TempContainerCategory);

        go.transform.SetParent(TempContainerCategory);

        FileCategory fileCategory = go.GetComponent<FileCategory>();

        fileCategory.Populate(Data);
        fileCategory.SetTempContainer(TempContainerCategory);

        // Any page or count change inside a category refreshes the global page number and total.
        fileCategory.OnChangeCurrentPage += UpdateCurrentPage;
        fileCategory.OnChangePageCount += UpdatePageCount;

        // A pinned category sits at the origin of TargetLeft and is never paged.
        if (StickOnMainSide)
        {
            RedirectedCat_List.Add(fileCategory);
            go.transform.SetParent(TargetLeft);
            go.transform.localPosition = Vector3.zero;
            go.transform.localRotation = Quaternion.identity;
        }
        else
        {
            FileCategory_List.Add(fileCategory);
        }
        yield return new WaitForEndOfFrame();
    }

    /// <summary>
    /// Matches categories by their Data reference and searches only the paged list. A pinned or
    /// missing category just logs an error.
    /// </summary>
    public void ShowCategory(FileNote_Base_Data Data)
    {
        for (int i = 0; i < FileCategory_List.Count; i++)
        {
            if (FileCategory_List[i].Data == Data)
            {
                ShowCategory(FileCategory_List[i]);
                return;
            }
        }
        Debug.LogError("Category not found");
    }

    public void ShowCategory(FileCategory Category)
    {
        // The previous category goes back to its temporary container at the local origin, so only
        // one category sits under Target at a time.
        if (CurrentCategory)
        {
            CurrentCategory.transform.SetParent(CurrentCategory.TempContainer);
            CurrentCategory.transform.localPosition = Vector3.zero;
            CurrentCategory.transform.localRotation = Quaternion.identity;
        }

        CurrentCategory = Category;
        CurrentCategory.transform.SetParent(Target);
        CurrentCategory.transform.localPosition = Vector3.zero;
        CurrentCategory.transform.localRotation = Quaternion.identity;
    }
    #endregion


    /// <summary>
    /// Searches the paged list first, then the pinned list. Each category's Data is cast to
    /// FileCategoryData for the comparison.
    /// </summary>
    public FileCategory GetCategory(FileCategoryData id)
    {
        foreach (FileCategory cat in FileCategory_List)
            if ((FileCategoryData)cat.Data == id)
                return cat;

        foreach (FileCategory cat in RedirectedCat_List)
            if ((FileCategoryData)cat.Data == id)
                return cat;

        return null;
    }

    public void RemoveContent()
    {
        for (int i = 0; i < TempContainerList.Count; i++)
        {
            Destroy(TempContainerList[i].gameObject);
        }
        for (int i = 0; i < FileCategory_List.Count; i++)
        {
            Destroy(FileCategory_List[i].gameObject);
        }
        for (int i = 0; i < RedirectedCat_List.Count; i++)
        {
            Destroy(RedirectedCat_List[i].gameObject);
        }
        // The lists are cleared only after every tracked object has been queued for destruction.
        TempContainerList.Clear();
        FileCategory_List.Clear();
        RedirectedCat_List.Clear();


    }
}
