using UnityEngine;
using System.Collections;

//purpose: The purpose of this script is to display messages to the user.


public class DisplayMessageToUser : MonoBehaviour {
    private bool isDisplayed = false;

    public void UpdateGoldCount() {
        if (GM.GetLblCoins()) {
            GM.GetLblCoins().text = GM.GetMoney().ToString();
        }
    }

    //used to display messages to the user (When they have picked up a lot or complete quest)
    public void DisplayMessage(string message, Utils.MESSAGESTYLE messageStyle, float displayTime) {
        // Only a message that passes this check replaces the current one.
        if (!isDisplayed) {
            // Cancels the earlier hide timer so it cannot hide this new message early.
            StopAllCoroutines();

            //set the label to the appropriate color given the message style type
            SetMessageStyle(messageStyle);

            //set the label message to the given message
            GM.GetLblMessageToUser().text = message;

            //display the message
            GM.GetLblMessageToUser().enabled = true;

            //set the time until the message fades
            StartCoroutine(ShowTheMessage(displayTime));
        }
    }//<<<<<END DisplayMessage

    //wait 'displayTime' before hiding the lblMessageToUser
    IEnumerator ShowTheMessage(float displayTime) {
        yield return new WaitForSeconds(displayTime);
        GM.GetLblMessageToUser().enabled = false;
    }//<<<<<<<END ShowTheMessage

    void SetMessageStyle(Utils.MESSAGESTYLE messageStyle) {
        // A style not listed keeps the label's previous colour.
        switch (messageStyle) {
            //WHITE!
            case Utils.MESSAGESTYLE.EMOTIONCHANGE:
                GM.GetLblMessageToUser().color = Color.white;
                break;

            //MAGENTA!
            case Utils.MESSAGESTYLE.QUESTCOMPLETE:
                GM.GetLblMessageToUser().color = Color.magenta;
                break;

            //GREEN!
            case Utils.MESSAGESTYLE.QUESTITEMPICKUP:
                GM.GetLblMessageToUser().color = Color.green;
                break;

            //RED!
            case Utils.MESSAGESTYLE.QUESTITEMREQUIRED:
                GM.GetLblMessageToUser().color = Color.red;
                break;

            //YELLOW!
            case Utils.MESSAGESTYLE.STORY:
                GM.GetLblMessageToUser().color = Color.yellow;
                break;

            //ORANGE!
            case Utils.MESSAGESTYLE.LOOT:
                GM.GetLblMessageToUser().color = Utils.color_Orange;
                break;
        }
    }//<<<<<<<<<<<<END SetMessageStyle
}//END CLASS DisplayMessageToUser
