using UnityEngine;

/// <summary>
/// The tutorial's current step and the glows that point the player at what to touch.
/// </summary>
public class TutorialController : MonoBehaviour
{
    public GameObject[] glows;

    private int actualIndex;

    void Awake()
    {
        StationInjector.the.Register(this);
    }

    public int GetActualIndex()
    {
        return actualIndex;
    }

    public void ActivateStep(int index)
    {
        actualIndex = index;
    }

    public void SetGlow(int index)
    {
        glows[index].SetActive(true);
    }

    public void ClearGlow()
    {
        foreach (GameObject glow in glows)
            glow.SetActive(false);
    }
}
