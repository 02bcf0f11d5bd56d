/*
 * Bundles a message's text, colour style and on-screen seconds, the same three values
 * DisplayMessageToUser.DisplayMessage takes.
 */
using UnityEngine;

public class DisplayMessageEntity{
    public string message;
    public Utils.MESSAGESTYLE messageStyle;
    public float displayTime;

    public DisplayMessageEntity(string message, Utils.MESSAGESTYLE messageStyle, float displayTime) {
        this.message = message;
        this.messageStyle = messageStyle;
        this.displayTime = displayTime;
    }
}//END CLASS DisplayMessageEntity
