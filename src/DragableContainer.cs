/*
 * Extends the text note with draggable cards: Populate spawns one card prefab per entry of the
 * content data, OnShow passes the show on to each card's DragableUI, and the three CheckPosition
 * methods test whether a card's rectangle lies inside Container's rect. The spawned cards are kept
 * in tempContainer, which the quiz subclass reads to record and restore their positions.
 */
using System.Collections.Generic;
using UnityEngine;

public class DragableContainer : FileNote_Text
{
    /// <summary>
    /// Holds every card spawned by Populate; nothing here clears it, so each Populate call adds
    /// more cards.
    /// </summary>
    protected List<FileNote_Text> tempContainer = new List<FileNote_Text>();
    public RectTransform Container;
    public Transform DragableSpawnContainer, OnDragContainer;

    public override void Populate(FileNote_Base_Data Data)
    {
        base.Populate(Data);
        // Data must be a DragableContent_Data; any other type throws on this cast.
        DragableContent_Data Content = (DragableContent_Data)Data;

        for (int i = 0; i < Content.DragableData.Count; i++)
        {
            FileNote_Text s = Instantiate(Content.DragablePrefab, DragableSpawnContainer).GetComponent<FileNote_Text>();
            tempContainer.Add(s);
            // Each card gets its own data object carrying only the entry's ID and text list.
            s.Populate(new FileNote_Standard_Data()
            {
                ID = Content.DragableData[i].ID,
                TextList = Content.DragableData[i].TextString_List
            });
        }
    }


    public override void OnShow()
    {
        base.OnShow();
        for ( int i =0; i < tempContainer.Count; i++)
        {
            // Each spawned card must carry a DragableUI component.
            tempContainer[i].GetComponent<DragableUI>().OnShow();
        }
    }

    /// <summary>
    /// Passes only when all four corners of the card, offset by its localPosition, fall inside
    /// Container.rect, which is in Container's local space; e.g. with rect (-100,-50) to (100,50),
    /// a 40x20 card with centred pivot at (90,0) has its right corners at x=110 and fails.
    /// </summary>
    public bool CheckPosition(RectTransform dragable)
    {
        Vector3[] RectPositions = new Vector3[4];
        dragable.GetLocalCorners(RectPositions);

        if (Container.rect.Contains(new Vector2(dragable.localPosition.x, dragable.localPosition.y) + new Vector2(RectPositions[0].x, RectPositions[0].y)))
        {
            if (Container.rect.Contains(new Vector2(dragable.localPosition.x, dragable.localPosition.y) + new Vector2(RectPositions[1].x, RectPositions[1].y)))
            {
                if (Container.rect.Contains(new Vector2(dragable.localPosition.x, dragable.localPosition.y) + new Vector2(RectPositions[2].x, RectPositions[2].y)))
                {
                    if (Container.rect.Contains(new Vector2(dragable.localPosition.x, dragable.localPosition.y) + new Vector2(RectPositions[3].x, RectPositions[3].y)))
                    {
                        return true;
                    }
                }
            }
        }

        return false;
    }

    public bool CheckPositionX(RectTransform dragable)
    {
        Vector3[] RectPositions = new Vector3[4];
        dragable.GetLocalCorners(RectPositions);

        // Uses the card's x but Container's own localPosition.y, so only the card's horizontal
        // extent is tested against the rect.
        if (Container.rect.Contains(new Vector2(dragable.localPosition.x, Container.localPosition.y) + new Vector2(RectPositions[0].x, RectPositions[0].y)))
        {
            if (Container.rect.Contains(new Vector2(dragable.localPosition.x, Container.localPosition.y) + new Vector2(RectPositions[1].x, RectPositions[1].y)))
            {
                if (Container.rect.Contains(new Vector2(dragable.localPosition.x, Container.localPosition.y) + new Vector2(RectPositions[2].x, RectPositions[2].y)))
                {
                    if (Container.rect.Contains(new Vector2(dragable.localPosition.x, Container.localPosition.y) + new Vector2(RectPositions[3].x, RectPositions[3].y)))
                    {
                        return true;
                    }
                }
            }
        }

        return false;
    }

    public bool CheckPositionY(RectTransform dragable)
    {
        Vector3[] RectPositions = new Vector3[4];
        dragable.GetLocalCorners(RectPositions);

        // Mirror of CheckPositionX: the card's y with Container's x.
        if (Container.rect.Contains(new Vector2(Container.localPosition.x,dragable.localPosition.y) + new Vector2(RectPositions[0].x, RectPositions[0].y)))
        {
            if (Container.rect.Contains(new Vector2(Container.localPosition.x, dragable.localPosition.y) + new Vector2(RectPositions[1].x, RectPositions[1].y)))
            {
                if (Container.rect.Contains(new Vector2(Container.localPosition.x, dragable.localPosition.y) + new Vector2(RectPositions[2].x, RectPositions[2].y)))
                {
                    if (Container.rect.Contains(new Vector2(Container.localPosition.x, dragable.localPosition.y) + new Vector2(RectPositions[3].x, RectPositions[3].y)))
                    {
                        return true;
                    }
                }
            }
        }

        return false;
    }
}
