/*
 * Drives one achievement row: it fills a progress image from stored progress and, when claimed,
 * adds the reward to the stored coins, refreshes the money displays and records the claim.
 */
using UnityEngine;
using UnityEngine.UI;


public class AchievementItem : MonoBehaviour
{
	public float currentp;
	public float targetP;
	public Image image;
	public Text name;
	public Text Description;
	public Text rewardText;
	public Image progressSlider;


	public GameObject claimBtn;

	private GameUI gameUi;
	
	void Start () {
		print("Name" + name + "TargetP" + targetP);
		// Fill is stored progress divided by targetP: a progress of 4 with a target of 10 gives
		// 0.4.
		progressSlider.fillAmount = 1 / targetP * Data.Instance.GetAchievementProgressData(name.text);

	}

	public void BarProgress()
	{
		progressSlider.fillAmount = 1 / targetP * Data.Instance.GetAchievementProgressData(name.text);
	}
	public void ClaimBtn()
	{
		Data.Instance.SetCoins(int.Parse(rewardText.text)+Data.Instance.GetCoins());
		
		gameUi = FindObjectOfType<GameUI>();
		if (gameUi != null)
		{
			gameUi.panels.money.text = Data.Instance.GetCoins() + string.Empty;
		}
		claimBtn.SetActive(false);
		GlobalConstant.money=Data.Instance.GetCoins();
		 GlobalConstant.notificationCount--;
		// The claim is stored under "is" plus the displayed name.
		Data.Instance.SetAchievemenClaim("is"+name.text, true);
	}
}
