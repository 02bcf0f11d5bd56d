using UnityEngine;

[AddComponentMenu("Lurk/Random Future Quest Messages")]
public class DisplayRandomFutureQuestMessage: MonoBehaviour
{

    DisplayMessageToUser displayMessageToUser;
    RandomFutureQuestMessages randMessages; 
    
    public Utils.MESSAGESTYLE messageStyle;

    public float displayMessageTime = 8.0f;   // seconds

    // If true, once the message has been displayed, remove this component so it won't be
    // triggered twice
    public bool disableMessageAfterDisplay = false;       // flag if true the component is removed after display

    void Awake() 
    {
        // If either named object is missing or inactive, Find returns null and these lookups
        // throw.
        displayMessageToUser = GameObject.Find("DisplayMessageToUser").GetComponent<DisplayMessageToUser>();
        randMessages = GameObject.Find ("RandomFutureQuestMessages").GetComponent<RandomFutureQuestMessages>();

    }
    /// <summary>
    /// Fires only if one collider is a trigger and one object has a Rigidbody.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")       // did player touch the message
        {
            displayMessageToUser.DisplayMessage(randMessages.GetRandomMessage(), messageStyle, displayMessageTime);
            // Removes just this component; the GameObject and collider remain.
            if (disableMessageAfterDisplay == true)
            {
                // Remove script from this object so it won't be triggered again
                Destroy(gameObject.GetComponent<DisplayRandomFutureQuestMessage>());
            }
        }
    }

}
