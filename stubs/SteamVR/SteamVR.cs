// Stand-in for the SteamVR plug-in: its action and action-set classes, SteamVR_Input and the
// Teleport component, with only the members that the scripts, the example and the tests use.
// There is no headset: the host holds the boolean actions' buttons with Hold.
using UnityEngine;

namespace Valve.VR
{
    public interface ISteamVR_Action_In { }

    public interface ISteamVR_Action_Out { }

    public abstract class SteamVR_Action
    {
        // The action that Create made; every copy reports its state.
        protected SteamVR_Action source;

        public string fullPath { get; private set; }

        public static T Create<T>(string newActionPath) where T : SteamVR_Action, new()
        {
            var action = new T { fullPath = newActionPath };
            action.source = action;
            return action;
        }

        public T GetCopy<T>() where T : SteamVR_Action, new() => new T { fullPath = fullPath, source = source };
    }

    public class SteamVR_Action_Boolean : SteamVR_Action, ISteamVR_Action_In
    {
        bool held;
        int downFrame;

        /// <summary>True while the button is held.</summary>
        public bool state => ((SteamVR_Action_Boolean)source).held;

        /// <summary>True only in the frame the button went down.</summary>
        public bool stateDown => state && ((SteamVR_Action_Boolean)source).downFrame == Time.frameCount;

        /// <summary>Holds or lets go of the button from the next frame on.</summary>
        public void Hold(bool down)
        {
            var s = (SteamVR_Action_Boolean)source;
            if (down && !s.held) s.downFrame = Time.frameCount;
            s.held = down;
        }
    }

    public class SteamVR_Action_Single : SteamVR_Action, ISteamVR_Action_In { }

    public class SteamVR_Action_Vector2 : SteamVR_Action, ISteamVR_Action_In { }

    public class SteamVR_Action_Vector3 : SteamVR_Action, ISteamVR_Action_In { }

    public class SteamVR_Action_Pose : SteamVR_Action, ISteamVR_Action_In { }

    public class SteamVR_Action_Skeleton : SteamVR_Action, ISteamVR_Action_In { }

    public class SteamVR_Action_Vibration : SteamVR_Action, ISteamVR_Action_Out { }

    public abstract class SteamVR_ActionSet
    {
        public string fullPath { get; private set; }

        public static T Create<T>(string newSetPath) where T : SteamVR_ActionSet, new() => new T { fullPath = newSetPath };

        public T GetCopy<T>() where T : SteamVR_ActionSet, new() => new T { fullPath = fullPath };
    }

    public static class SteamVR_Input
    {
        public static SteamVR_ActionSet[] actionSets;
        public static SteamVR_Action[] actions;
        public static ISteamVR_Action_In[] actionsIn;
        public static ISteamVR_Action_Out[] actionsOut;
        public static SteamVR_Action_Vibration[] actionsVibration;
        public static SteamVR_Action_Pose[] actionsPose;
        public static SteamVR_Action_Boolean[] actionsBoolean;
        public static SteamVR_Action_Single[] actionsSingle;
        public static SteamVR_Action_Vector2[] actionsVector2;
        public static SteamVR_Action_Vector3[] actionsVector3;
        public static SteamVR_Action_Skeleton[] actionsSkeleton;
        public static ISteamVR_Action_In[] actionsNonPoseNonSkeletonIn;

        // The plug-in builds its lookups for the SteamVR runtime here; with no runtime the arrays
        // above are all there is to prepare.
        public static void PreinitializeActionSetDictionaries() { }
        public static void PreinitializeActionDictionaries() { }
        public static void PreinitializeFinishActionSets() { }
    }
}

namespace Valve.VR.InteractionSystem
{
    /// <summary>The plug-in's teleport pointer; ray looks it up. There is no play area to move in.</summary>
    public class Teleport : MonoBehaviour { }
}
