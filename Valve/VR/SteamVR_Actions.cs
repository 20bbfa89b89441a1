//=============================================================================
//
// WARNING: This file is generated from your SteamVR actions file (*.json).
// You should not need to change this file directly. Instead, make any changes
// you need in the actions file then regenerate this file.
//
//=============================================================================

using UnityEngine;

namespace Valve.VR
{
    /// <summary>
    /// Static registry for the "/actions/default" action set and its thirteen actions, one private
    /// field and one public getter per action; PreInitialize must run before any getter is read,
    /// and it fills these fields and publishes them into the SteamVR_Input arrays.
    /// </summary>
    public class SteamVR_Actions
    {
        /// <summary>
        /// Each private field stays null until StartPreInitActionSets or PreInitActions assigns it;
        /// the public properties below are the only readers.
        /// </summary>
        private static SteamVR_Input_ActionSet_default p__default;
        private static SteamVR_Action_Boolean p_default_InteractUI;
        private static SteamVR_Action_Boolean p_default_Teleport;
        private static SteamVR_Action_Boolean p_default_GrabPinch;
        private static SteamVR_Action_Boolean p_default_GrabGrip;
        private static SteamVR_Action_Pose p_default_Pose;
        private static SteamVR_Action_Skeleton p_default_SkeletonLeftHand;
        private static SteamVR_Action_Skeleton p_default_SkeletonRightHand;
        private static SteamVR_Action_Single p_default_Squeeze;
        private static SteamVR_Action_Boolean p_default_HeadsetOnHead;
        private static SteamVR_Action_Boolean p_default_SnapTurnLeft;
        private static SteamVR_Action_Boolean p_default_SnapTurnRight;
        private static SteamVR_Action_Boolean p_default_Button_X;
        private static SteamVR_Action_Vibration p_default_Haptic;

        /// <summary>
        /// (default) Valve.VR.SteamVR_Input_ActionSet_default
        /// </summary>
        public static SteamVR_Input_ActionSet_default _default
        {
            // Returns GetCopy of the stored set rather than the field itself, so the result
            // depends on p__default having been assigned by StartPreInitActionSets.
            get { return p__default.GetCopy<SteamVR_Input_ActionSet_default>(); }
        }

        /// <summary>
        /// First step of PreInitialize; it runs before the set dictionary step and before any
        /// action exists.
        /// </summary>
        private static void StartPreInitActionSets()
        {
            // The field must be set before the next line, because that line reads the _default
            // getter, which calls GetCopy on this field.
            p__default = SteamVR_ActionSet.Create<SteamVR_Input_ActionSet_default>("/actions/default");
            // Publishes the one-element set list through the public getter, so SteamVR_Input holds
            // the same kind of value that other callers of _default receive.
            SteamVR_Input.actionSets = new SteamVR_ActionSet[] { _default };
        }

        /// <summary>
        /// (default) Valve.VR.SteamVR_Action_Boolean
        /// </summary>
        public static SteamVR_Action_Boolean default_InteractUI
        {
            // The cast to SteamVR_Action picks the base-class GetCopy; the type argument restores
            // the concrete Boolean type for callers, and the field must already hold the instance
            // created in PreInitActions.
            get { return ((SteamVR_Action)p_default_InteractUI).GetCopy<SteamVR_Action_Boolean>(); }
        }

        /// <summary>
        /// (default) Valve.VR.SteamVR_Action_Boolean
        /// </summary>
        public static SteamVR_Action_Boolean default_Teleport
        {
            get { return ((SteamVR_Action)p_default_Teleport).GetCopy<SteamVR_Action_Boolean>(); }
        }

        /// <summary>
        /// (default) Valve.VR.SteamVR_Action_Boolean
        /// </summary>
        public static SteamVR_Action_Boolean default_GrabPinch
        {
            get { return ((SteamVR_Action)p_default_GrabPinch).GetCopy<SteamVR_Action_Boolean>(); }
        }

        /// <summary>
        /// (default) Valve.VR.SteamVR_Action_Boolean
        /// </summary>
        public static SteamVR_Action_Boolean default_GrabGrip
        {
            get { return ((SteamVR_Action)p_default_GrabGrip).GetCopy<SteamVR_Action_Boolean>(); }
        }

        /// <summary>
        /// (default) Valve.VR.SteamVR_Action_Pose
        /// </summary>
        public static SteamVR_Action_Pose default_Pose
        {
            get { return ((SteamVR_Action)p_default_Pose).GetCopy<SteamVR_Action_Pose>(); }
        }

        /// <summary>
        /// (default) Valve.VR.SteamVR_Action_Skeleton
        /// </summary>
        public static SteamVR_Action_Skeleton default_SkeletonLeftHand
        {
            get { return ((SteamVR_Action)p_default_SkeletonLeftHand).GetCopy<SteamVR_Action_Skeleton>(); }
        }

        /// <summary>
        /// (default) Valve.VR.SteamVR_Action_Skeleton
        /// </summary>
        public static SteamVR_Action_Skeleton default_SkeletonRightHand
        {
            get { return ((SteamVR_Action)p_default_SkeletonRightHand).GetCopy<SteamVR_Action_Skeleton>(); }
        }

        /// <summary>
        /// (default) Valve.VR.SteamVR_Action_Single
        /// </summary>
        public static SteamVR_Action_Single default_Squeeze
        {
            get { return ((SteamVR_Action)p_default_Squeeze).GetCopy<SteamVR_Action_Single>(); }
        }

        /// <summary>
        /// (default) Valve.VR.SteamVR_Action_Boolean
        /// </summary>
        public static SteamVR_Action_Boolean default_HeadsetOnHead
        {
            get { return ((SteamVR_Action)p_default_HeadsetOnHead).GetCopy<SteamVR_Action_Boolean>(); }
        }

        /// <summary>
        /// (default) Valve.VR.SteamVR_Action_Boolean
        /// </summary>
        public static SteamVR_Action_Boolean default_SnapTurnLeft
        {
            get { return ((SteamVR_Action)p_default_SnapTurnLeft).GetCopy<SteamVR_Action_Boolean>(); }
        }

        /// <summary>
        /// (default) Valve.VR.SteamVR_Action_Boolean
        /// </summary>
        public static SteamVR_Action_Boolean default_SnapTurnRight
        {
            get { return ((SteamVR_Action)p_default_SnapTurnRight).GetCopy<SteamVR_Action_Boolean>(); }
        }

        /// <summary>
        /// (default) Valve.VR.SteamVR_Action_Boolean
        /// </summary>
        public static SteamVR_Action_Boolean default_Button_X
        {
            get { return ((SteamVR_Action)p_default_Button_X).GetCopy<SteamVR_Action_Boolean>(); }
        }

        /// <summary>
        /// (default) Valve.VR.SteamVR_Action_Vibration
        /// </summary>
        public static SteamVR_Action_Vibration default_Haptic
        {
            // Haptic is the only action created under the "out" path, so InitializeActionArrays
            // lists it under output and vibration and leaves it out of every input array.
            get { return ((SteamVR_Action)p_default_Haptic).GetCopy<SteamVR_Action_Vibration>(); }
        }

        /// <summary>
        /// Builds SteamVR_Input's per-category arrays from the public getters, so it must run after
        /// PreInitActions has filled every field.
        /// </summary>
        private static void InitializeActionArrays()
        {
            // Master list of all thirteen actions; each array below is a subset of it, chosen by
            // the action's concrete type or direction.
            SteamVR_Input.actions = new SteamVR_Action[] {
                default_InteractUI, default_Teleport, default_GrabPinch, default_GrabGrip, default_Pose, default_SkeletonLeftHand, default_SkeletonRightHand, default_Squeeze, default_HeadsetOnHead, default_SnapTurnLeft, default_SnapTurnRight, default_Button_X, default_Haptic
            };
            // Twelve entries: the master list minus Haptic, which is the only output action.
            SteamVR_Input.actionsIn = new ISteamVR_Action_In[] {
                default_InteractUI, default_Teleport, default_GrabPinch, default_GrabGrip, default_Pose, default_SkeletonLeftHand, default_SkeletonRightHand, default_Squeeze, default_HeadsetOnHead, default_SnapTurnLeft, default_SnapTurnRight, default_Button_X
            };
            SteamVR_Input.actionsOut = new ISteamVR_Action_Out[] {
                default_Haptic
            };
            SteamVR_Input.actionsVibration = new SteamVR_Action_Vibration[] {
                default_Haptic
            };
            SteamVR_Input.actionsPose = new SteamVR_Action_Pose[] {
                default_Pose
            };
            // Eight Boolean actions; Squeeze is a Single and goes in actionsSingle instead.
            SteamVR_Input.actionsBoolean = new SteamVR_Action_Boolean[] {
                default_InteractUI, default_Teleport, default_GrabPinch, default_GrabGrip, default_HeadsetOnHead, default_SnapTurnLeft, default_SnapTurnRight, default_Button_X
            };
            SteamVR_Input.actionsSingle = new SteamVR_Action_Single[] {
                default_Squeeze
            };
            // No Vector2 or Vector3 actions are defined, so these two arrays are empty rather than
            // null, and a loop over them runs zero times.
            SteamVR_Input.actionsVector2 = new SteamVR_Action_Vector2[] {
            };
            SteamVR_Input.actionsVector3 = new SteamVR_Action_Vector3[] {
            };
            SteamVR_Input.actionsSkeleton = new SteamVR_Action_Skeleton[] {
                default_SkeletonLeftHand, default_SkeletonRightHand
            };
            // The input list with Pose and both skeletons removed: 12 − 1 − 2 = 9 entries, the
            // eight Booleans plus Squeeze.
            SteamVR_Input.actionsNonPoseNonSkeletonIn = new ISteamVR_Action_In[] {
                default_InteractUI, default_Teleport, default_GrabPinch, default_GrabGrip, default_Squeeze, default_HeadsetOnHead, default_SnapTurnLeft, default_SnapTurnRight, default_Button_X
            };
        }
        
        /// <summary>
        /// Creates each action from its full path, nested under the "/actions/default" set path
        /// created in StartPreInitActionSets, with "in" or "out" marking direction.
        /// </summary>
        private static void PreInitActions()
        {
            // The generic argument fixes each action's concrete type, which decides the typed
            // array InitializeActionArrays places it in.
            p_default_InteractUI = SteamVR_Action.Create<SteamVR_Action_Boolean>("/actions/default/in/InteractUI");
            p_default_Teleport = SteamVR_Action.Create<SteamVR_Action_Boolean>("/actions/default/in/Teleport");
            p_default_GrabPinch = SteamVR_Action.Create<SteamVR_Action_Boolean>("/actions/default/in/GrabPinch");
            p_default_GrabGrip = SteamVR_Action.Create<SteamVR_Action_Boolean>("/actions/default/in/GrabGrip");
            p_default_Pose = SteamVR_Action.Create<SteamVR_Action_Pose>("/actions/default/in/Pose");
            p_default_SkeletonLeftHand = SteamVR_Action.Create<SteamVR_Action_Skeleton>("/actions/default/in/SkeletonLeftHand");
            p_default_SkeletonRightHand = SteamVR_Action.Create<SteamVR_Action_Skeleton>("/actions/default/in/SkeletonRightHand");
            p_default_Squeeze = SteamVR_Action.Create<SteamVR_Action_Single>("/actions/default/in/Squeeze");
            p_default_HeadsetOnHead = SteamVR_Action.Create<SteamVR_Action_Boolean>("/actions/default/in/HeadsetOnHead");
            p_default_SnapTurnLeft = SteamVR_Action.Create<SteamVR_Action_Boolean>("/actions/default/in/SnapTurnLeft");
            p_default_SnapTurnRight = SteamVR_Action.Create<SteamVR_Action_Boolean>("/actions/default/in/SnapTurnRight");
            // This path contains a space ("Button X"), unlike the property name default_Button_X,
            // so a lookup by path must use the spaced form.
            p_default_Button_X = SteamVR_Action.Create<SteamVR_Action_Boolean>("/actions/default/in/Button X");
            p_default_Haptic = SteamVR_Action.Create<SteamVR_Action_Vibration>("/actions/default/out/Haptic");
        }

        /// <summary>
        /// Single entry point; the call order matters because each step reads what the one before
        /// it created.
        /// </summary>
        public static void PreInitialize()
        {
            // Creates and registers the action set before any action, so the set dictionary step
            // runs on a filled actionSets array.
            StartPreInitActionSets();
            SteamVR_Input.PreinitializeActionSetDictionaries();
            
            // Assigns all thirteen action fields; until this runs, every action getter depends on
            // a null field.
            PreInitActions();
            
            // Reads the getters assigned just above, and fills the arrays that the action
            // dictionary step below works from.
            InitializeActionArrays();
            SteamVR_Input.PreinitializeActionDictionaries();
            
            // Now we are ready for this to be accessed externally, set it here where we can guarantee the sets have been created already
            SteamVR_Input.PreinitializeFinishActionSets();
        }
    }
}
