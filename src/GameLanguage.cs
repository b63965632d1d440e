/*
 * Data asset pairing a flag label and localization key with a Unity SystemLanguage and the font
 * for the language window.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "LanguageFlag", menuName = "UI/Language Flag")]
public class GameLanguage : ScriptableObject
{
    public string flagLabel;
    public string languageKey;
    public SystemLanguage systemLanguage;
    public Font languageWindowFont;
}
