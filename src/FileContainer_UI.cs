/*
 * Holds references to the left and right page and content objects.
 */
using UnityEngine;

public class FileContainer_UI : MonoBehaviour
{
    public GameObject LeftPage;
    public GameObject RightPage;
    public GameObject LeftContent;
    public GameObject RightContent;
}
