/*
 * Collects the AudioSource components of a parent's direct children, in child order, so PlayAudio
 * indexes them. Children without an AudioSource are skipped, which shifts every later index down
 * by one.
 */
using System.Collections.Generic;
using UnityEngine;

public class AudioSourcePlayer : MonoBehaviour
{
    [SerializeField]
    private Transform _audiosParent;

    private readonly List<AudioSource> _audios = new List<AudioSource>();


    private void Awake()
    {
        for (int i = 0; i < _audiosParent.childCount; i++)
        {
            var a = _audiosParent.GetChild(i).GetComponent<AudioSource>();
            if (a != null)
            {
                _audios.Add(a);
            }
        }
    }

    public void PlayAudio(int index, float volume = 1, float pitch = 1)
    {
        if (index < 0 || index >= _audios.Count)
        {
            // Out-of-range indices are ignored without any sound.
            return;
        }

        _audios[index].pitch = pitch;
        _audios[index].PlayOneShot(_audios[index].clip, volume);
    }
}
