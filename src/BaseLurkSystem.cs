using UnityEngine;
using System.Collections;

// The base of many Lurk Game Systems.
// The work can start on Start, on enable or when the player enters the trigger,
// either at once or after a delay.
// disableThisTriggerOnActivate - the collider is disabled once the trigger is hit,
// allowing for immediate trigger only effects.
public class BaseLurkSystem : MonoBehaviour {
    public bool disableThisTriggerOnActivate;
    public bool doOnStart;
    public bool doOnEnable;
    public bool doAfterTime;
    public float timeToWait;

    /// <summary>
    /// OnEnable runs before Start, so with both flags set the work runs twice on first enable, and
    /// again on every later re-enable.
    /// </summary>
    void OnEnable()
    {
        if (doOnEnable)
        {
            Debug.Log("Base Lurk doOnEnable");
            DoTheWork();
        }//end enable
    }//end onenable

    void Start()
    {
        if (doOnStart)
        {
            Debug.Log("BaseLurk doOnStart");
            DoTheWork();
        }//end start
    }//end start

    void DoTheWork()
    {
        Debug.Log("Starting DoTheWork");
        if (doAfterTime)
        {
            Debug.Log("DotheWork - start do after time");
            StartCoroutine(WaitForTimeBeforeActivating());         
        }
        else
        {
            Debug.Log("DoTheWork - do the work now");
            DoWork();
        }
    }//end dotheWork

    /// <summary>
    /// Override in subclasses; each DoTheWork call runs it once, either at once or after timeToWait
    /// seconds.
    /// </summary>
    public virtual void DoWork()
    { }//end do work

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            Debug.Log("start DoTheWork because of Trigger");
            DoTheWork();
        }//end player

        // Only the player's entry turns the trigger off.
        if (disableThisTriggerOnActivate && other.gameObject.tag == "Player")
        {
            gameObject.collider.enabled = false;
        }
    }//end onTriggerEnter

    /// <summary>
    /// Each call starts its own coroutine, so repeated triggers give repeated delayed DoWork calls.
    /// </summary>
    IEnumerator WaitForTimeBeforeActivating()
    {
        yield return new WaitForSeconds(timeToWait);
        Debug.Log("Now doing the work after time");
        DoWork();
    }//end sabe
}//end BaseLurkSyste
