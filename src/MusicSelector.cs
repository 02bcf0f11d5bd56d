/*
 * Plays a chosen music clip when an object tagged Player enters this trigger, and can remove its
 * own game object afterwards.
 */
using UnityEngine;

[AddComponentMenu("Lurk/Music Selector")]
public class MusicSelector : MonoBehaviour
{
    public SONGNAME songName;
    /// <summary>
    /// The clip is picked by this value's integer: GetClipByName returns clip[(int)musicName], so
    /// the second enum entry gives clip[1] and the holder's array must follow the enum's order.
    /// </summary>
    public Utils.AUDIO_MUSIC musicName;
    RandomAudioGenerator audioMusicHandler;
    RandomAudioGenerator audioMusicSelector;
    public bool destroyGameObjectOnTrigger;

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            PlaySong();
            // Runs after PlaySong, so the clip is passed to SoundManager before this object is
            // destroyed.
            if (destroyGameObjectOnTrigger)
                GameObject.Destroy(this.gameObject);
        }
    }//end ontrigger

    void PlaySong()
    {
        SoundManager.Play(GM.GetAudioMusic().GetClipByName(musicName),false);
    }//end playsong

    public enum SONGNAME :int{
 ActionComing,
 Creepy,
 DistortedDream,
 Drama,
 FamilyMatters,
 HeightenedAwareness,
 HighAction,
 IWantThatFeelingBack,
 Lamenting,
 MiddleOfEpicEvents,
 MixedFeelings,
 Mysterious,
 NESAdventure,
 NeutralFeelings,
 PastTense,
 Puzzle,
 RealizingEverythingYouKnowIsWrong,
 Sad,
 Suspenseful,
 TheBeastIsComing,
 AndrewJHelpless,
 DishonoredByAll,
 Kontram,
 LetTheDungeonsBegin,
 AKnightsTale,
 ANightAndACave,
 BloodyBattlefield,
 MonstersAndBeasts,
 MysteryForest,
 PathOfHeroes,
 RetroVillageStyle,
 TeamCelebration,
 TheEvilEmperor,
 TheGreenFields,
 ThePalace
};

}//end class
