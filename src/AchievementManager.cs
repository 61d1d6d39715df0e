using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// Manages achievements. Handles all you need for instantiating achievements. Relies on AchievementUpdater to complete achievements.
/// </summary>
public class AchievementManager : MonoBehaviour
{
	/// <summary>
	/// The container for all of our achievements - should have achievements instantiated as children for nice formatting
	/// </summary>
	public Achievement[] Achievements;

	/// <summary>
	/// Every achievement is an instance of achievement item (with name, description, progress bar crap) anchored into a scroll viewer
	/// </summary>
	public List<AchievementItem> achivementList = new List<AchievementItem> ();

	/// <summary>
	/// achievement prefab refernce
	/// </summary>
	public GameObject achivementPrefeb;

	/// <summary>
	/// the object that will contain all the items
	/// </summary>
	public GameObject achivementContainer;

	/// <summary>
	/// circle for showing notification
	/// </summary>
	public GameObject notificationCircle;

	/// <summary>
	/// UI Achivement pannel
	/// </summary>
	public GameObject achivementPannel;

	/// <summary>
	/// number of achivement are claimed and not claimed 
	/// </summary>
	public Text notificationCircleText;

	/// <summary>
	/// used for different achivement items like item [i] 
	/// </summary>
	private AchievementItem itemInfo;
	
	/// <summary>
	/// We need to update the item to reflect that it is now earned
	/// </summary>
	private int UpdatedItemIndex;

	/// <summary>
	/// cheack achivement notification displaying functionality
	/// </summary>
	private int tempNotificationCount;

	public GameObject ui;

	/// <summary>
	/// Init notificationCount,Unlock achievements and Notification manager
	/// </summary>
	private void Start ()
	{
		// Starts from zero so the count holds only the completed, unclaimed achievements found
		// while building the list below.
		GlobalConstant.notificationCount = 0;

		// Both are 0 here, so Update notices the change after initialisation and writes the badge
		// text on the first frame.
		tempNotificationCount = GlobalConstant.notificationCount;

		// Must run before the visibility check, because it is what raises the count.
		InitaiteAchivement ();

		if (GlobalConstant.notificationCount == 0)
			{
				notificationCircle.SetActive (false);
			}
		else
			{
				notificationCircle.SetActive (true);
			}
	}

	/// <summary>
	/// just fill values as per Achievement class in  achivement list of class AchivementItem
	/// </summary>
	private void InitaiteAchivement ()
	{
		//create a pool of Achievements
		for (int i = 0; i < Achievements.Length; i++)
			{
				//instanciate AchievementItem prefab 
				GameObject achivementInstance = Instantiate (achivementPrefeb);

				// The prefab must carry an AchievementItem, and its name, Description, image,
				// claimBtn and rewardText references must be set.
				itemInfo = achivementInstance.GetComponent <AchievementItem> ();
				//make a list of Achivement item
				achivementList.Add (itemInfo);

				//each income achivmnt from inspactor assign in individual item
				itemInfo.name.text = Achievements [i].Name;
				itemInfo.Description.text = Achievements [i].Description;

				//Load earned achievements for current user
				if (Data.Instance.GetAchievementProgressData (Achievements [i].Name) >= Achievements [i].TargetProgress)
					{
						// Achievement complete
						itemInfo.image.sprite = Achievements [i].IconComplete;

						//If it has been claimed once no need to claim again
						if (Data.Instance.GetAchievemenClaim ("is" + Achievements [i].Name))
							{
							}
						else
							{
								//the achivement is completed but no claim--update the notification [open/touch flag]
								GlobalConstant.notificationCount++;

								// Stores the running count, then takes the global from what Data
								// returns, so the badge follows the stored value.
								Data.Instance.SetCalimAchivement (GlobalConstant.notificationCount);
								GlobalConstant.notificationCount = Data.Instance.GetCalimAchivement ();

								itemInfo.claimBtn.SetActive (true);
							}

					}
				else
					{
						// Achievement incomplete
						itemInfo.image.sprite = Achievements [i].IconIncomplete;
					}
				// Concatenating with string.Empty turns the integer into text.
				itemInfo.rewardText.text = Achievements [i].RewardPoints + string.Empty;
				// Kept on the item so AchievementUpdater.Add can compare against it. Both that check
				// and loading here count any progress at or above the target as complete.
				itemInfo.targetP = Achievements [i].TargetProgress;
				// Set the parent of the achivementInstance  to the container
				if (achivementContainer != null)
					{
						//instantiate widget as child obj of container
						achivementInstance.transform.SetParent (achivementContainer.transform, false);
					}
			}
	}

    /// <summary>
    /// Adds one unit of progress to the named achievement.
    /// </summary>
    private void LevelUp(string achivementname)
    {
        AchievementUpdater.Instance.Add(achivementname, 1);

    }

    /// <summary>
    /// Notification icon visibility , counting
    /// </summary>
    private void Update ()
	{
		// Checked every frame because AchievementUpdater.Add changes the count from outside this
		// class.
		if (GlobalConstant.notificationCount == 0)
			{
				notificationCircle.SetActive (false);
			}
		else
			{
				if (notificationCircle.activeSelf == false)
					{
						print ("kkjk");
						notificationCircle.SetActive (true);
					}
			}

		// The text is rewritten only when the count differs from the last value shown.
		if (tempNotificationCount != GlobalConstant.notificationCount)
			{
				tempNotificationCount = GlobalConstant.notificationCount;

				notificationCircleText.text = GlobalConstant.notificationCount + string.Empty;
			}
	}

	/// <summary>
	/// open /close the achivement pannel -- for Device and editor
	/// </summary>
	public void Close ()
	{
		achivementPannel.SetActive (false);
        ui.SetActive(true);
		GlobalConstant.isPause = false;
		// Restores normal time, so FixedUpdate runs again and the camera resumes following.
		Time.timeScale = 1;
	}

	/// <summary>
	/// open /close the achivemnt pannel -- for editor
	/// </summary>
	public void AchivemetBtn ()
	{
		achivementPannel.SetActive (true);
        ui.SetActive(false);
        GlobalConstant.isPause = true;
		// A time scale of zero stops FixedUpdate, which freezes SmoothFollow. Update still runs,
		// so the badge and the Escape key keep working.
		Time.timeScale = 0;
	}




}
