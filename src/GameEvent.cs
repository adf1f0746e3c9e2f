/*
 * Message types for the GameUtils event system, each with one shared instance: a ring passed, all
 * rings passed, and life and score deltas to apply.
 */
using UnityEngine;

public class GameEvent
{
        public class OnPlayerPassRingEvent : SingletonClass<OnPlayerPassRingEvent>
        {
        }
        public class OnPlayerPassAllRingEvent : SingletonClass<OnPlayerPassAllRingEvent>
        {
        }
        public class OnPlayerStatusChange : SingletonClass<OnPlayerStatusChange>
        {
                public int LifeAdd;
                public int ScoreAdd;
        }
}
