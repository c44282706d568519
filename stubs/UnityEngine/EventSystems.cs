// Stand-in for the Unity engine's event system (no Unity here): ExecuteEvents.Execute calls a target's handlers.
using System;

namespace UnityEngine.EventSystems
{
    public interface IEventSystemHandler { }

    /// <summary>
    /// Built with no arguments here, unlike Unity, whose BaseEventData constructor takes an
    /// EventSystem.
    /// </summary>
    public class BaseEventData { }

    public static class ExecuteEvents
    {
        public delegate void EventFunction<T1>(T1 handler, BaseEventData eventData);

        public static bool Execute<T>(GameObject target, BaseEventData eventData, EventFunction<T> functor) where T : IEventSystemHandler
        {
            bool any = false;
            if (target == null) return false;
            foreach (var c in target.components.ToArray())
            {
                if (!(c is T handler) || (c is Behaviour b && !b.isActiveAndEnabled)) continue;
                try { functor(handler, eventData); }
                catch (Exception e) { Debug.LogException(e); }
                any = true;
            }
            return any;
        }
    }
}
