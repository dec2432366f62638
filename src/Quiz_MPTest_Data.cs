/*
 * Asset data for a multiple-choice note: each button's id, text and expected toggle state, plus
 * the prefab instantiated for each button.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


[CreateAssetMenu(fileName = "data", menuName = "Data/File/FileNote_MCTest", order = 1)]
public class Quiz_MPTest_Data : FileNote_Standard_Data
{
    [Serializable]
    public class ButtonData
    {
        public ReferenceID id;

        [TextArea]
        public string Text;

        public STATE expectedState;

        public enum STATE
        {
            /// <summary>
            /// NONE makes a button pass whatever its toggle state is.
            /// </summary>
            NONE,
            UNTOOGLED,
            TOOGLED
        }
    }

    public List<ButtonData> Button_List;
    public GameObject Button_Prefab;


}
