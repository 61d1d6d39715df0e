/*
 * Counts a character's death toward the current mission and toward achievements once its status hp
 * drops to zero or below. The mission number comes from PlayerPrefs, and each mission accepts
 * certain kinds of character. Missions 1, 2 and 5 count only policemen. Missions 3, 4 and 6 to 9
 * count civilians or policemen, and 3 and 4 also need the shared hitWithCar flag, which a counted
 * kill clears. Kills go into GlobalConstant.totalKill, capped at the mission's MissionEnemy entry,
 * and achievement progress is then added for each character type flag that is set.
 */
using UnityEngine;

public class KillStatusUpdate : MonoBehaviour
{
    public StatusInGame status;
    bool isRun;
    public GameObject arrowObj;
    /// <summary>
    /// Character type flags set on each prefab: policeman and civilin decide which missions count
    /// this death, while girl, police, male, queengaurd and huntman pick the achievement counters.
    /// </summary>
    public bool civilin, enemy, policeman, male, girl, police, huntman, queengaurd,car;
    /// <summary>
    /// Found once in Start; its MissionEnemy array is indexed by mission number, so it needs an
    /// entry for each mission from 1 to 9.
    /// </summary>
    ActivateMissions missions;
    AICharacterControl aiCharacter;
    // Start is called before the first frame update
    void Start()
    {
        isRun = false;
        missions = FindObjectOfType<ActivateMissions>();
        aiCharacter = GetComponent<AICharacterControl>();
    }

    // Update is called once per frame
    void Update()
    {
        // isRun makes one death count once, however many frames hp stays at or below zero.
        if (status.hp <= 0 && !isRun)
        {
            isRun = true;

            // Each mission block hides this character's arrow marker and adds one kill below the
            // cap. Example: with MissionEnemy[1] = 5 and totalKill already 5, the arrow still
            // hides but the count stays at 5.
            if (policeman == true && PlayerPrefs.GetInt("mission") == 1)
            {
               
                if (arrowObj != null)
                {
                    arrowObj.SetActive(false);
                }                
                // The cap is compared before adding, so totalKill never passes MissionEnemy for
                // the current mission through this script.
                if (GlobalConstant.totalKill < missions.MissionEnemy[PlayerPrefs.GetInt("mission")])
                {
                    GlobalConstant.totalKill += 1;
                    print("mission1");
                }

            }
            if (policeman == true && PlayerPrefs.GetInt("mission") == 2)
            {
                
                if (arrowObj != null)
                {
                    arrowObj.SetActive(false);
                }            
                if (GlobalConstant.totalKill < missions.MissionEnemy[PlayerPrefs.GetInt("mission")])
                {
                    GlobalConstant.totalKill += 1;
                    print("mission2");
                }
            }
            // Missions 3 and 4 count only run-over kills: hitWithCar must be true when hp is first
            // seen at zero. Clearing it after a counted kill means the next death counts only if a
            // new car hit sets it again.
            if (civilin == true || policeman)
            {
                if (PlayerPrefs.GetInt("mission") == 3)
                {
                    
                    if (arrowObj != null)
                    {
                        arrowObj.SetActive(false);
                    }
                   
                    // If hitWithCar is false the arrow is still hidden, but no kill is added, and
                    // isRun keeps this death from being checked again later.
                    if (GlobalConstant.totalKill < missions.MissionEnemy[PlayerPrefs.GetInt("mission")]&&GlobalConstant.hitWithCar)
                    {
                        GlobalConstant.totalKill += 1;
                        GlobalConstant.hitWithCar = false;
                        print("mission3");
                    }


                }
            }
            if (civilin == true || policeman)
            {
                if (PlayerPrefs.GetInt("mission") == 4)
                {
                   
                    if (arrowObj != null)
                    {
                        arrowObj.SetActive(false);
                    }
                    
                    print("killl");
                    if (GlobalConstant.totalKill < missions.MissionEnemy[PlayerPrefs.GetInt("mission")]&& GlobalConstant.hitWithCar)
                    {
                        GlobalConstant.totalKill += 1;
                        GlobalConstant.hitWithCar = false;
                        print("mission4");
                    }
                    

                }
            }

            // Mission 5 counts policemen only, as in missions 1 and 2.
            if (policeman == true && PlayerPrefs.GetInt("mission") == 5)
            {
            
                if (arrowObj != null)
                {
                    arrowObj.SetActive(false);
                }
                
                if (GlobalConstant.totalKill < missions.MissionEnemy[PlayerPrefs.GetInt("mission")])
                {
                    GlobalConstant.totalKill += 1;
                    print("mission5");
                }
            }
            // Missions 6 to 9 take civilians or policemen with no car-hit condition.
            if (civilin == true || policeman)
            {
                if (PlayerPrefs.GetInt("mission") == 6)
                {
                   
                    if (arrowObj != null)
                    {
                        arrowObj.SetActive(false);
                    }
                    
                    if (GlobalConstant.totalKill < missions.MissionEnemy[PlayerPrefs.GetInt("mission")])
                    {
                        GlobalConstant.totalKill += 1;
                        print("mission6");
                    }


                }
            }
            if (policeman == true || civilin)
            {
                if (PlayerPrefs.GetInt("mission") == 7)
                {
                
                    if (arrowObj != null)
                    {
                        arrowObj.SetActive(false);
                    }
                    
                    if (GlobalConstant.totalKill < missions.MissionEnemy[PlayerPrefs.GetInt("mission")])
                    {
                        GlobalConstant.totalKill += 1;
                        print("mission7");
                    }
                    
                }
            }

            if (policeman == true || civilin)
            {
                if (PlayerPrefs.GetInt("mission") == 8)
                {
                   
                    if (arrowObj != null)
                    {
                        arrowObj.SetActive(false);
                    }
                    
                    if (GlobalConstant.totalKill < missions.MissionEnemy[PlayerPrefs.GetInt("mission")])
                    {
                        GlobalConstant.totalKill += 1;
                        print("mission8");
                    }
                    

                }
            }
            if (policeman == true ||civilin)
            {
                if (PlayerPrefs.GetInt("mission") == 9)
                {
                   
                    if (arrowObj != null)
                    {
                        arrowObj.SetActive(false);
                    }
                   
                    // Mission 9 adds a kill under the same cap but prints no log line.
                    if (GlobalConstant.totalKill < missions.MissionEnemy[PlayerPrefs.GetInt("mission")])
                    {
                        GlobalConstant.totalKill += 1;
                    }
                }
            }

            // The girl, police and male flags are cleared after adding their step, while
            // queengaurd and huntman stay set; because isRun is already true, each one still adds
            // only once for this component.
            if(girl==true)
            {
                // Each death adds 1 to the named achievement's progress.
                AchievementUpdater.Instance.Add("kill 50 girls", 1f);
                girl = false;
            }
            if (police == true)
            {
                AchievementUpdater.Instance.Add("kill 50 police man", 1f);
                police = false;
            }
            if (queengaurd == true)
            {
                AchievementUpdater.Instance.Add("kill 10 queen's guards", 1f);
            }
            if (male == true)
            {
                AchievementUpdater.Instance.Add("kill 40 civilian male", 1f);
                male = false;
            }
            if (huntman == true)
            {
                AchievementUpdater.Instance.Add("kill 10 huntsman", 1f);
            }


        }
    }
}
