using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Allows users to add and even create custom achievements. Here are a few things you can do to integrate achievements into your game:
/// 
/// Simply call the AchievementUpdater.Add function, setting the value to increase the achievement progress with and the name of the achievement.
/// </summary>
public class AchievementUpdater : MonoBehaviour
{
    public static AchievementUpdater instance;

    /// <summary>
    /// Reference to the achievement manager
    /// </summary>
    private AchievementManager achievementManager;

    /// <summary>
    /// A reference to the text element displaying how many items we've gathered
    /// </summary>
    private Text currentProgressTextUpdate;

    /// <summary>
    /// We need to update the item to reflect that it is now earned
    /// </summary>
    private int UpdatedItemIndex;

    /// <summary>
    /// Hands back the shared instance, creating one only while the static field is still null.
    /// </summary>
    public static AchievementUpdater Instance
    {
        get
        {
            // A MonoBehaviour made with new has no engine object and compares equal to null, so
            // only the reference itself tells whether one was made.
            if (ReferenceEquals(instance, null))
            {
                instance = new AchievementUpdater();
            }

            return instance;
        }
    }

    /// <summary>
    /// Immediately adds a progress value to the current total for an achievement. If the
    /// achievement was already completed, calling this function has no effect.
    /// 
    ///  </summary>
    /// <param name="name">Name.</param>
    /// <param name="progress">Progress.</param>
    public void Add(string name, float progress)
    {
        //just get achivment
        achievementManager = FindObjectOfType<AchievementManager>();

        //save data current progress 
        float currentprogress = Data.Instance.GetAchievementProgressData(name);

        // Stores the new total before any UI work: saved 2 plus progress 1 is saved as 3.
        Data.Instance.SetAchievementProgressData(name, currentprogress + progress);

        //Increase achievement progress
        for (int i = 0; i < achievementManager.Achievements.Length; i++)
        {
            // The last achievement with a matching name wins. If none match, the index from the
            // previous call (0 at first) is reused.
            if (achievementManager.Achievements[i].Name == name)
            {
                UpdatedItemIndex = i;
            }
        }

        //Update UI (progress)
        achievementManager.achivementList[UpdatedItemIndex].BarProgress();

        //Check the achievement limit,and change icon if completed 
        if (currentprogress < achievementManager.achivementList[UpdatedItemIndex].targetP && Data.Instance.GetAchievementProgressData(name) >= achievementManager.achivementList[UpdatedItemIndex].targetP)
        {
            // Reached once, on the call that takes the saved total from below targetP to targetP or
            // above. With target 3, going from 2 to 3 or from 2 to 4 lands here, from 3 to 4 does not.
            achievementManager.achivementList[UpdatedItemIndex].image.sprite = achievementManager.Achievements[UpdatedItemIndex].IconComplete;

            // Adds one to the unclaimed count that AchievementManager.Update shows in the badge.
            GlobalConstant.notificationCount++;

            achievementManager.achivementList[UpdatedItemIndex].claimBtn.SetActive(true);
        }
    }


}
