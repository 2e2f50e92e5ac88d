/*
 * Opens either the gem shop or the research shop on top of a shared blur and common shop items,
 * hiding the objects in ItemsToDisable. Both open methods go through EnableCommonItems, and
 * ReturnPressed undoes all of it.
 */
using UnityEngine;

public class ShopUIController : MonoBehaviour
{
    public GameObject CommonItems;
    public GameObject GemShop;
    public GameObject ResearchShop;
    public GameObject Blur;
    public GameObject[] ItemsToDisable;

    public void EnableGemShop()
    {
        GemShop.SetActiveWithCheck(true);
        EnableCommonItems();
    }

    public void EnableResearchShop()
    {
        ResearchShop.SetActiveWithCheck(true);
        EnableCommonItems();
    }

    void EnableCommonItems()
    {
        Blur.SetActiveWithCheck(true);
        CommonItems.SetActiveWithCheck(true);
        foreach (GameObject item in ItemsToDisable)
        {
            item.SetActiveWithCheck(false);
        }
    }

    public void ReturnPressed()
    {
        Blur.SetActiveWithCheck(false);
        CommonItems.SetActiveWithCheck(false);
        // Both shop panels are turned off whichever one was opened, so one return action serves
        // either shop.
        GemShop.SetActiveWithCheck(false);
        ResearchShop.SetActiveWithCheck(false);
        foreach(GameObject item in ItemsToDisable)
        {
            item.SetActiveWithCheck(true);
        }
    }
}
