/*
 * Data asset for a tip whose title and body are localization keys, translated and upper-cased on
 * demand.
 */
using I2.Loc;
using UnityEngine;

[CreateAssetMenu(menuName = "UI/Tip")]
public class GameTips : ScriptableObject
{
    [TextArea]
    public string tipBodyTranslation;
    [TextArea]
    public string tipTitleTranslation;

    [HideInInspector]
    public string tip = string.Empty;

    /// <summary>
    /// Also stores the translated body in tip; the title is not cached.
    /// </summary>
    public string TranslateTip()
    {
        this.tip = ScriptLocalization.Get(tipBodyTranslation).ToUpper();
        return this.tip;
    }

    public string TranslateTitle()
    {
        return ScriptLocalization.Get(tipTitleTranslation).ToUpper();
    }
}
