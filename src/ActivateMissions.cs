/*
 * Runs the mission picked by the stored "mission" index. Start shows only that mission's object
 * and its kill target. Update copies the shared kill count to the screen and, once it reaches the
 * target, enables the SphereCollider on that mission's end object. Other public methods load the
 * next scene or open the current mission's guide.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ActivateMissions : MonoBehaviour {
	public GameObject[] missions;
	public GameObject[] missionsGuide;
	public int[] MissionEnemy;

	public Text targetKill;
	public Text totalkill;
	public GameObject[] Missioncar;
	int task;
	public GameObject mission0FinalPoint;
	public GameObject mission1CarDoor;
	public GameObject Mission3endPoint ;
     public GameObject Mission4endPoint ;
	public GameObject Mission5endPoint ;
	public GameObject Mission6endPoint ;
	public GameObject Mission7endPoint ;
	public GameObject Mission8endPoint ;
	public GameObject Mission9endPoint ;
	public GameObject Mission10endPoint;
	void OnEnable (){
	}
	void Start () {
		Mission ();

	// MissionEnemy needs an entry for every stored mission index, or this line and the Update
	// check go out of range.
	targetKill.text=MissionEnemy[PlayerPrefs.GetInt("mission")].ToString();
	}
	/// <summary>
	/// Only mission indices 0 to 4 get a car; any other index activates none.
	/// </summary>
	void ActiveCars(){
			if (PlayerPrefs.GetInt("mission")==0) {
				Missioncar[0].SetActive(true);
			}  
			if (PlayerPrefs.GetInt ("mission") == 1) {
				Missioncar [1].SetActive (true);
			}  
			if (PlayerPrefs.GetInt("mission")==2) {
				Missioncar [2].SetActive (true);
			}  
			if(PlayerPrefs.GetInt("mission")==3)

				Missioncar[3].SetActive(true);
			
			if(PlayerPrefs.GetInt("mission")==4)
				
				Missioncar[4].SetActive(true);
			
		}
	
	void Update () {
	totalkill.text=GlobalConstant.totalKill.ToString();
		// This runs every frame and tests for exact equality, so with a target of 5 it fires while
		// totalKill is 5. The end-point field names are one higher than the index, so mission 2
		// enables Mission3endPoint.
		if(GlobalConstant.totalKill==MissionEnemy[PlayerPrefs.GetInt("mission",0)]){
			if(PlayerPrefs.GetInt("mission")==0){
			mission0FinalPoint.GetComponent<SphereCollider>().enabled=true;
			}
			if(PlayerPrefs.GetInt ("mission")==1){
			mission1CarDoor.GetComponent<SphereCollider>().enabled=true;
		
			}
			if(PlayerPrefs.GetInt ("mission")==2){
				Mission3endPoint.GetComponent<SphereCollider>().enabled=true;
			}
			if(PlayerPrefs.GetInt ("mission")==3){
				Mission4endPoint.GetComponent<SphereCollider>().enabled=true;
			}  
			if(PlayerPrefs.GetInt ("mission")==4){
				Mission5endPoint.GetComponent<SphereCollider>().enabled=true;
			} 
			if(PlayerPrefs.GetInt ("mission")==5){
				Mission6endPoint.GetComponent<SphereCollider>().enabled=true;
			}
			if(PlayerPrefs.GetInt ("mission")==6){
				Mission7endPoint.GetComponent<SphereCollider>().enabled=true;
			}  
			if(PlayerPrefs.GetInt ("mission")==7){
				Mission8endPoint.GetComponent<SphereCollider>().enabled=true;
			}
			if(PlayerPrefs.GetInt ("mission")==8){
				Mission9endPoint.GetComponent<SphereCollider>().enabled=true;
			} 
			if(PlayerPrefs.GetInt ("mission")==9){
				Mission10endPoint.GetComponent<SphereCollider>().enabled=true;
			} 

		}

	}
public void Mission()
	{
		task=PlayerPrefs.GetInt("mission");

		print("mission"+ task);
		// Only the entry at the stored index stays active; if task is outside the array, every
		// entry is deactivated.
		for(int i=0;i<missions.Length;i++)
		{

			if(i==task)
			{
				missions[task].SetActive(true);
			}
			else
		        missions[i].SetActive(false);

		}
	}

	public void NextMissionClick()
	{
		// Loads the scene by build index, not by name.
		SceneManager.LoadScene(3);
	}

	public void NextMissionGuide()
	{
		// The guide object for the current mission must carry a GuideText component.
		missionsGuide[PlayerPrefs.GetInt("mission")].GetComponent<GuideText>().FirstGuidePanel();
		
	}
}
