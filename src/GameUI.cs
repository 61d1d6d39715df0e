using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The city's HUD: shows the coins, and opens the mission-complete panel once
/// GlobalConstant.isSucess is set and the game-over panel once GlobalConstant.isGameOver is set.
/// </summary>
public class GameUI : MonoBehaviour
{
	public Panels panels;

	[System.Serializable]
	public class Panels
	{
		public Text money;
		public GameObject missionComplete;
		public GameObject gameOver;
	}

	void Start()
	{
		panels.money.text = Data.Instance.GetCoins() + "";
	}

	void Update()
	{
		if (GlobalConstant.isSucess)
			panels.missionComplete.SetActive(true);
		if (GlobalConstant.isGameOver)
			panels.gameOver.SetActive(true);
	}
}
