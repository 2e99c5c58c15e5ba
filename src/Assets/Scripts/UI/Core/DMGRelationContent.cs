/*
 * One cell of the damage relation grid; typeName says which type it stands for, and the setters
 * write a multiplier, e.g. "0.5" gives "DMG To : x0.5".
 */
using TMPro;
using UnityEngine;

public class DMGRelationContent : MonoBehaviour
{
    [SerializeField]
    public string typeName = string.Empty;

    [SerializeField]
    TMP_Text dmgFromText;
    [SerializeField]
    TMP_Text dmgToText;

    public void InitDMGFrom(string _dmgFrom)
    {
        dmgFromText.text = "DMG From : x" + _dmgFrom;
    }

    public void InitDMGTo(string _dmgTo)
    {
        dmgToText.text = "DMG To : x" + _dmgTo;
    }
}
