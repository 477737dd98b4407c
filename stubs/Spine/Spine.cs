// Stand-in for the Spine runtime plug-in (Spine, Spine.Unity). Nothing is drawn: an animation set on
// a track completes once a fixed stand-in duration has passed, while its SkeletonGraphic is updated.
using System.Collections.Generic;
using UnityEngine;

namespace Spine
{
    public class TrackEntry
    {
        public int TrackIndex { get; internal set; }
        public bool Loop { get; internal set; }
        public event AnimationState.TrackEntryDelegate Complete;
        internal float time;

        internal void OnComplete() { if (Complete != null) Complete(this); }
    }

    public class AnimationState
    {
        public delegate void TrackEntryDelegate(TrackEntry trackEntry);

        internal const float StandInDuration = 2f;
        public event TrackEntryDelegate Complete;
        readonly Dictionary<int, TrackEntry> tracks = new Dictionary<int, TrackEntry>();

        public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
        {
            var e = new TrackEntry { TrackIndex = trackIndex, Loop = loop };
            tracks[trackIndex] = e;
            return e;
        }

        // Complete fires at the end of each pass; a non-looping entry then ends.
        internal void Update(float dt)
        {
            foreach (TrackEntry e in new List<TrackEntry>(tracks.Values))
            {
                e.time += dt;
                if (e.time < StandInDuration) continue;
                e.time -= StandInDuration;
                if (!e.Loop && tracks.TryGetValue(e.TrackIndex, out TrackEntry cur) && cur == e) tracks.Remove(e.TrackIndex);
                e.OnComplete();
                if (Complete != null) Complete(e);
            }
        }
    }
}

namespace Spine.Unity
{
    public class SkeletonGraphic : MonoBehaviour
    {
        readonly Spine.AnimationState state = new Spine.AnimationState();
        public Spine.AnimationState AnimationState { get { return state; } }

        void Update() { state.Update(Time.deltaTime); }
    }
}
