/*
 * Steps a label through three localized story pages and then starts a new game. AdvanceStory and
 * StartGame share storyPos, and each call shows the next page. Once startingGame is set,
 * AdvanceStory hands off to StartGame. At position 3, StartGame shows the loading text, swaps the
 * visibility of the listed objects and starts a one-shot delayed coroutine. storyPos resets
 * whenever the component is enabled.
 */
using UnityEngine;
using System.Collections;

public class MainMenu_Story : MonoBehaviour 
{
    public UILabel lblStory;
    public GameObject pnlStory;
    public GameObject flames;
    public bool startingGame;
    public int storyPos;

    private string strStory1,
    strStory2,
    strStory3;

    private bool startingNewGame;

    public GameObject[] objsToHide,
        objsToDisplay;

    public float scaleFlamesDownFactor = 0.01f;

    private void OnEnable ()
    {
        storyPos = 0;
    }

    private void Awake ()
    {
        // The texts are fetched once in Awake, so they keep the language that was active at that
        // moment.
        strStory1 = Localization.Get("Story1", gameObject.name);
        strStory2 = Localization.Get("Story2", gameObject.name);
        strStory3 = Localization.Get("Story3", gameObject.name);
        storyPos = 0;
    }

    public void AdvanceStory ()
    {
        if (startingGame)
        {
            StartGame();
        }
        else
        {
            // storyPos values above 3 fall to default and do nothing.
            switch (storyPos)
            {
            default:
                    break;
            case 0:
                    lblStory.text = strStory1;
                storyPos = 1;
                break;
            case 1:
                    lblStory.text = strStory2;
                storyPos = 2;
                break;
            case 2:
                    lblStory.text = strStory3;
                storyPos = 3;
                break;
            case 3:
                    StartGame();
                break;
            }
        }
    }

    public void StartGame ()
    {
        // This flag sends later AdvanceStory calls here, and OnEnable does not clear it.
        startingGame = true;

        switch (storyPos)
        {
        default:
            break;
        case 0:
                lblStory.text = strStory1;
            storyPos = 1;
            break;
        case 1:
                lblStory.text = strStory2;
            storyPos = 2;
            break;
        case 2:
                lblStory.text = strStory3;
            storyPos = 3;
            break;
        case 3:
                lblStory.text = Localization.Get("Loading", gameObject.name);
            HideStory();
            StartNewGame();
            break;
        }
    }

    private void StartNewGame ()
    {
        // The guard stops repeated calls at position 3 from starting a second countdown.
        if (!startingNewGame)
        {
            flames.SetActive(true);
            startingNewGame = true;
            StartCoroutine(StartingNewGame());
        }
    }

    private IEnumerator StartingNewGame ()
    {
        // Shrinks the flames once, before the wait. With the default factor of 0.01, a scale of 1
        // becomes 0.99 on each axis.
        flames.transform.localScale = new Vector3(flames.transform.localScale.x - scaleFlamesDownFactor,
                                                  flames.transform.localScale.y - scaleFlamesDownFactor,
                                                  flames.transform.localScale.z - scaleFlamesDownFactor);
        yield return new WaitForSeconds(7.0f);
        GM.StartNewGame();
    }

    public void HideStory ()
    {
        foreach (GameObject thisObject in objsToHide)
        {
            thisObject.SetActive(false);
        }

        foreach (GameObject thisObject in objsToDisplay)
        {
            thisObject.SetActive(true);
        }
    }
}
