/*
 * Data asset listing the localization keys shown as what's-new entries.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "ChangelogData", menuName = "UI/ChangelogXX.XX.XX")]
public class ChangelogData : ScriptableObject
{
    public string[] whatsNewKeys;
}
