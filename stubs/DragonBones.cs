// Stand-in for the DragonBones animation runtime, which can't be had here: an armature keeps the
// last animation played and its time scale, and draws nothing.
using UnityEngine;

namespace DragonBones
{
    public class UnityArmatureComponent : MonoBehaviour
    {
        public Animation animation { get; private set; } = new Animation();

        internal override Component CopyTo(GameObject owner)
        {
            UnityArmatureComponent copy = (UnityArmatureComponent)base.CopyTo(owner);
            copy.animation = animation.Copy();
            return copy;
        }
    }

    public class Animation
    {
        public float timeScale = 1f;
        public string lastAnimationName { get; private set; }

        public void Play(string animationName, int playTimes)
        {
            lastAnimationName = animationName;
        }

        internal Animation Copy()
        {
            return (Animation)MemberwiseClone();
        }
    }
}
