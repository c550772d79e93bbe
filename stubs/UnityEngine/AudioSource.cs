// Stand-in for Unity's UnityEngine.AudioSource: keeps what is set and whether it plays.
namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying { get; private set; }

        public void Play() { isPlaying = true; }
    }
}
