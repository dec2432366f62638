/*
 * Category page of the file that spreads its notes over pages by height and shows one page at a
 * time. Each note is registered once with its UI object and size. Rebuild sorts the notes by
 * OrderPriority and fills pages greedily up to the height of ContentTarget. ShowPage parks every
 * object in its note's TempContainer, then moves the chosen page's objects under ContentTarget.
 * Page number and page count changes are reported through the two OnChange events.
 */
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class FileCategory : FileNote
{
    public Transform ContentTarget;
    public List<FileNote_Base_Data> ContentList;
    public List<TextMeshProUGUI> TextList;
    /// <summary>
    /// Maps each note's data to its UI object and height. Rebuild reads sizes from here, so every
    /// entry in ContentList needs a matching key.
    /// </summary>
    public Dictionary<FileNote_Base_Data, FileContainerTupel> ContentList_Tupel = new Dictionary<FileNote_Base_Data, FileContainerTupel>();
    public List<PageContentSpace> PageList;

    int _currentPage = 0;
    public Actions.OnChangeInt OnChangeCurrentPage;
    public Actions.OnChangeInt OnChangePageCount;
    public int CurrentPage
    {
        get
        {
            return _currentPage;
        }
        set{
            _currentPage = value;
            OnChangeCurrentPage?.Invoke(_currentPage);
        }
    }

    [System.Serializable]
    public class PageContentSpace
    {
        public float PageSize;
        public float FreeSpace;
        public List<FileNote_Base_Data> Content;
        public List<GameObject> Content_GO = new List<GameObject>();
    }

    [System.Serializable]
    public class FileContainerTupel
    {
        public FileNote_Base_Data file;
        public GameObject go;
        public float size;
    }

    void Start()
    {
    }

    public override void Populate(FileNote_Base_Data Data)
    {
        this.Data = Data;
        if (Data is IStringList)
        {
            List<string> stringsList = ((IStringList)Data).GetStringList();
            // Fills the labels in order, up to the shorter of the two lists; a label with no
            // matching string keeps its previous text.
            for (int i = 0; i < TextList.Count; i++)
            {
                if (i < stringsList.Count)
                {
                    TextList[i].text = stringsList[i];
                }
            }
        }
        else
        {
            Debug.LogError("Not a type of IStringList");
        }
    }

    public void CreateNewPage()
    {
        // A page's capacity is the current height of ContentTarget's RectTransform, read whenever
        // the page is created.
        PageList.Add(new PageContentSpace() { PageSize = ContentTarget.transform.GetComponent<RectTransform>().rect.height, FreeSpace = ContentTarget.transform.GetComponent<RectTransform>().rect.height });
        OnChangePageCount?.Invoke(PageList.Count);
    }

    public virtual void AddContent(GameObject go, FileNote_Base_Data file, float size)
    {
        // A note can be added only once, because Dictionary.Add throws if the same data is added
        // again.
        ContentList_Tupel.Add(file, new FileContainerTupel() { file = file, go = go, size = size });
        ContentList.Add(file);

        Rebuild();
        ShowPage(CurrentPage);
    }

    public virtual void Rebuild()
    {
        // Lower priorities go on earlier pages. List.Sort is not stable, so notes with equal
        // priority have no fixed order.
        ContentList.Sort((f1, f2) => { return f1.OrderPriority.CompareTo(f2.OrderPriority); });
        PageList.Clear();

        CreateNewPage();
        int page_index = 0;
        // Filling never goes back to an earlier page: with a page height of 100 and sizes 70, 50
        // and 20, page 0 gets 70, leaving 30. The 50 opens page 1, and the 20 joins page 1 even
        // though it would fit on page 0.
        for (int i = 0; i < ContentList.Count; i++)
        {
            FileContainerTupel tupel;
            ContentList_Tupel.TryGetValue(ContentList[i], out tupel);

            // A note that exactly fills the remaining space stays on the page; a note taller than
            // an empty page goes on that page.
            if (PageList[page_index].FreeSpace < tupel.size && PageList[page_index].Content_GO.Count > 0)
            {
                CreateNewPage();
                page_index++;
            }
            PageList[page_index].FreeSpace -= tupel.size;
            PageList[page_index].Content_GO.Add(tupel.go);
        }
    }

    /// <summary>
    /// no must be between 0 and LastPage(); otherwise PageList[no] throws, after CurrentPage has
    /// already been set.
    /// </summary>
    public void ShowPage(int no)
    {
        CurrentPage = no;
        GameObject instance;

        //hide all pages
        for (int i = 0; i < PageList.Count; i++)
        {
            for (int j = 0; j < PageList[i].Content_GO.Count; j++)
            {
                instance = PageList[i].Content_GO[j];
                FileNote instancenote = instance.GetComponent<FileNote>();
                // Parking each object in its TempContainer with a zeroed transform takes it out of
                // ContentTarget before the new page is attached.
                instancenote.OnHide();
                instance.transform.SetParent(instancenote.TempContainer);
                instance.transform.localPosition = Vector3.zero;
                instance.transform.localRotation = Quaternion.identity;
            }
        }

        //show page
        for (int i = 0; i < PageList[no].Content_GO.Count; i++)
        {
            instance = PageList[no].Content_GO[i];
            instance.transform.SetParent(ContentTarget);
            instance.transform.localPosition = Vector3.zero;
            instance.transform.localRotation = Quaternion.identity;
            instance.GetComponent<FileNote>().OnShow();
        }
    }

    public void NextPage()
    {
        // There is no bounds check here, so callers should test HasNext first (or HasPrev before
        // PrevPage).
        CurrentPage++;
        ShowPage(CurrentPage);
    }
    public void PrevPage()
    {
        CurrentPage--;
        ShowPage(CurrentPage);
    }

    public int LastPage()
    {
        return PageList.Count-1;
    }

    public int FirstPage()
    {
        return 0;
    }

    public bool HasNext()
    {
        if (CurrentPage+1 >= PageList.Count)
        {
            Debug.Log("has no next page");
            return false;
        }
        return true;
    }

    public bool HasPrev()
    {
        if (CurrentPage-1 < 0)
        {
            Debug.Log("has no prev page");
            return false;
        }
        return true;
    }
}
