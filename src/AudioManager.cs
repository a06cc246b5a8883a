/*
 * A static audio service. Initialize stores the source used for one-shot sound effects and loads a
 * fixed set of clips from Resources by name. Background music instead plays through the
 * AudioSource on the MainCamera-tagged object, which is looked up on every call. Initialize must
 * run before any play call, because the clip table starts empty.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public static class AudioManager
{
    private static AudioSource audioSource;
    private static bool initialized = false;
    /// <summary>
    /// Indexing this with a name not loaded in Initialize throws KeyNotFoundException.
    /// </summary>
    private static Dictionary<AudioClipName, AudioClip> audioClips = new Dictionary<AudioClipName, AudioClip>();
    private static float bgmLoud = 1f;
    private static float seLoud = 1f;

    public static bool Initialized {get {return initialized;}}

    public static void Initialize(AudioSource source)
    {
        // A second call would throw on the first duplicate Add; GameAudioSource checks Initialized
        // before calling.
        initialized = true;
        audioSource = source;

        audioClips.Add(AudioClipName.UnderTheMoon, Resources.Load<AudioClip>("SE/UnderTheMoon"));
        audioClips.Add(AudioClipName.InTheDungeon, Resources.Load<AudioClip>("SE/InTheDungeon"));
        audioClips.Add(AudioClipName.HappyDay, Resources.Load<AudioClip>("SE/HappyDay"));
        audioClips.Add(AudioClipName.SomethingHappen, Resources.Load<AudioClip>("SE/SomethingHappen"));
        audioClips.Add(AudioClipName.Battle, Resources.Load<AudioClip>("SE/Battle"));
        audioClips.Add(AudioClipName.GameOver, Resources.Load<AudioClip>("SE/GameOver"));
        audioClips.Add(AudioClipName.EnemyDead, Resources.Load<AudioClip>("SE/EnemyDead"));
        audioClips.Add(AudioClipName.ClickStart, Resources.Load<AudioClip>("SE/ClickStart"));
        audioClips.Add(AudioClipName.EnemyAttack, Resources.Load<AudioClip>("SE/EnemyAttack"));
        audioClips.Add(AudioClipName.GetDamage, Resources.Load<AudioClip>("SE/GetDamage"));
    }

    public static void PlayOnce(AudioClipName name)
    {
        audioSource.PlayOneShot(audioClips[name]);
    }

    public static void PlayAsBGM(AudioClipName name)
    {
        AudioSource bgm = GameObject.FindGameObjectWithTag(TagsName.MainCamera.ToString()).GetComponent<AudioSource>() ;
        bgm.clip = audioClips[name];
        bgm.Play();

        // Reapplies the stored volume so a new track keeps the level last set through
        // ChangeBGMLoud.
        ChangeBGMLoud(bgmLoud);
    }

    public static void StopTheBackgound()
    {
        GameObject.FindGameObjectWithTag(TagsName.MainCamera.ToString()).GetComponent<AudioSource>().Stop();
    }

    public static void ChangeBGMLoud(float num)
    {
        bgmLoud = num;
        GameObject.FindGameObjectWithTag(TagsName.MainCamera.ToString()).GetComponent<AudioSource>().volume = bgmLoud;
    }

}
