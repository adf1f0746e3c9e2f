// Stand-in for the Unity engine (not available here): UnityEngine.AudioSource. There is no sound
// device, so it prints what it would play.
namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;

        public void Play()
        {
            Debug.Log("Play " + clip?.name + (loop ? " (loop)" : ""));
        }

        public void PlayOneShot(AudioClip oneShot)
        {
            Debug.Log("PlayOneShot " + oneShot.name);
        }
    }
}
