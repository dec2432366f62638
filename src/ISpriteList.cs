using System.Collections.Generic;
using UnityEngine;

public interface ISpriteList
{
    List<Sprite> GetSpriteList();
}
