// Stand-in for Unity's UnityEngine.Video: no video is decoded or shown.
namespace UnityEngine.Video
{
    public class VideoPlayer : Component
    {
        /// <summary>
        /// Writable here; read-only in Unity.
        /// </summary>
        public bool isPlaying;
    }
}
