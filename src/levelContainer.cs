/*
 * On Start, only the first currentLevel buttons are interactable: currentLevel 3 enables Level1 to
 * Level3.
 */
using UnityEngine;
using UnityEngine.UI;

public class levelContainer : MonoBehaviour
{
    public Button[] levels;

    void Start()
    {
        RefreshLevelIntractability();
    }

    public void RefreshLevelIntractability()
    {
        for (int i = 0; i < levels.Length; i++)
        {
            levels[i].interactable = i < Constant.currentLevel;
        }
    }
}
