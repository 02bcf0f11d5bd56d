/*
 * Shows a prompt for the full game. One path loads the main menu scene. The other opens the store
 * page for the platform picked in the inspector, then exits the application.
 */
using UnityEngine;

public class Advert_DungeonLurkFull : MonoBehaviour {
    public MYPLATFORM myPlatform;

    public enum MYPLATFORM
    {
        BLACKBERRY,
        GOOGLEPLAY,
        AMAZONKINDLE,
        DESKTOPORWEB,
        SAMSUNG100PERCENTINDIE
    }

    void Close() {
        Application.LoadLevel("MainMenu");
    }

    void Download() {

        // Each of the five platform values opens one store page. A value outside these cases opens
        // nothing but still reaches the quit below.
        switch (myPlatform) {
            case MYPLATFORM.AMAZONKINDLE:
                Application.OpenURL(
                    "https://amazon-store.example/app/full-version");
                break;

            case MYPLATFORM.BLACKBERRY:
                Application.OpenURL(
                    "https://blackberry-store.example/app/full-version");
                break;

            case MYPLATFORM.DESKTOPORWEB:
                Application.OpenURL(
                    "https://indiedb-store.example/games/full-version");
                break;

            case MYPLATFORM.GOOGLEPLAY:
                Application.OpenURL(
                    "https://googleplay-store.example/app/full-version");
                break;
            case MYPLATFORM.SAMSUNG100PERCENTINDIE:
                Application.OpenURL(
                    "https://samsung-store.example/app/full-version");
                break;
        }

        // The quit runs right after the page request, so the game closes whether or not a store
        // opened.
        Application.Quit();
    }//<<<<<<<<<<[END] Download
}//<<<<<<CLASS
