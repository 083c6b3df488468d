/*
 * SesCal starts Audio[sira] only if it is not already playing, so repeated calls never restart a
 * sound.
 */
using UnityEngine;

public class Sesler : MonoBehaviour
{
    public AudioSource[] Audio;
    public void SesCal(int sira)
    {
        if (!Audio[sira].isPlaying)
        {
            Audio[sira].Play();
        }
    }
}
