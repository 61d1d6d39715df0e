/*
 * Plays a guide dialogue, typing each sentence of a list into a UI text one character at a time.
 * ShowText opens the panel, hides the main controls and types the sentence at index turn. The skip
 * button sets a flag that the typing checks before each character, and the continue button
 * advances turn. After the last sentence the controls return, a kinematic rigidbody is released,
 * the global guide flags clear and turn resets.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class GuidController : MonoBehaviour
{
    public string[] sentenceList;
    public Text sentence;
    public int turn;

    public GameObject guidPannel;
    public GameObject mainControl;
    public GameObject player;
    public GameObject btnContinue;
    public GameObject btnSkip;
    [HideInInspector]
    public bool isheliTrigger;
    public Rigidbody HeliRigBody;

    public Mission1Extra m1Extra;

    private bool isSkip;

    private bool firstTime=true;

    private void Start()
    {
        // The player reference from the GameController instance replaces any value set in the
        // inspector.
        player = GameController.Instance.ply;
    }

    private void OnEnable()
    {
        GlobalConstant.isGuidePanel = true;
    }

    public void ShowText()
    {
        guidPannel.SetActive(true);
        mainControl.SetActive(false);
        StartCoroutine(PlayText(sentenceList[turn]));
       
    }

    public void ContinueButton()
    {
        btnContinue.SetActive(false);
        turn++;
        print(turn);
        // With three sentences, turn runs 0, 1, 2; reaching 3 fails this test and ends the guide.
        if(turn <= sentenceList.Length-1)
        {
            StopCoroutine("PlayText");
            sentence.text = string.Empty;
            StartCoroutine(PlayText(sentenceList[turn]));
            btnSkip.SetActive(true);
        }
        else
        {
            mainControl.SetActive(true);
            guidPannel.SetActive(false);
            // isheliTrigger chooses which body is released, and it is cleared so the next guide
            // releases the player.
            if(!isheliTrigger)
            {
                player.GetComponent<Rigidbody>().isKinematic = false;
            }
            else
            {
               
                HeliRigBody.isKinematic = false;
                isheliTrigger = false;
            }
            GlobalConstant.isguide = false;
            GlobalConstant.isGuidePanel = false;
            turn = 0;
        }
    }

    public void skipBtn()
    {
        isSkip = true;
    }

    public void ExitButton()
    {
        guidPannel.SetActive(false);
        mainControl.SetActive(true);
    }

    IEnumerator PlayText(string story)
    {
        sentence.text = string.Empty;
        foreach (char c in story.ToCharArray())
        {
            if (!isSkip)
            {
                sentence.text += c;
                // Each character waits 0.01 s, so a 50-character sentence takes at least half a
                // second.
                yield return new WaitForSeconds(0.01f);

            }
            else
            {
                isSkip = false;
                sentence.text = sentenceList[turn];
                btnSkip.SetActive(false);
                btnContinue.SetActive(true);
                break;
            }
        }
        btnSkip.SetActive(false);
        btnContinue.SetActive(true);
    }
}
