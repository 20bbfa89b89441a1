/*
 * Checks that PreInitialize fills SteamVR_Input with exactly one action set, the default one, and
 * its actions, listed in a fixed order and sorted into arrays by kind.
 */
using System.Linq;
using Valve.VR;
using Xunit;

public class ActionsTest
{
    [Fact]
    public void PreInitializeRegistersTheDefaultSetAndItsActionsByKind()
    {
        SteamVR_Actions.PreInitialize();

        Assert.Equal("/actions/default", Assert.Single(SteamVR_Input.actionSets).fullPath);
        string[] names = { "InteractUI", "Teleport", "GrabPinch", "GrabGrip", "Pose", "SkeletonLeftHand", "SkeletonRightHand", "Squeeze", "HeadsetOnHead", "SnapTurnLeft", "SnapTurnRight", "Button X" };
        // The twelve input actions come first, in this order, then the single output action.
        Assert.Equal(names.Select(n => "/actions/default/in/" + n).Append("/actions/default/out/Haptic"), SteamVR_Input.actions.Select(a => a.fullPath));
        // Per kind, 8 boolean, 1 single, 1 pose and 2 skeleton actions make up the 12 inputs.
        // Taking the 3 pose and skeleton ones away from the 12 leaves 9.
        Assert.Equal(new[] { 12, 1, 8, 1, 1, 2, 1, 0, 0, 9 }, new[] {
            SteamVR_Input.actionsIn.Length, SteamVR_Input.actionsOut.Length, SteamVR_Input.actionsBoolean.Length,
            SteamVR_Input.actionsSingle.Length, SteamVR_Input.actionsPose.Length, SteamVR_Input.actionsSkeleton.Length,
            SteamVR_Input.actionsVibration.Length, SteamVR_Input.actionsVector2.Length, SteamVR_Input.actionsVector3.Length,
            SteamVR_Input.actionsNonPoseNonSkeletonIn.Length });
        Assert.Equal("/actions/default/in/Button X", SteamVR_Input.actionsBoolean.Last().fullPath);
        Assert.Equal("/actions/default/out/Haptic", ((SteamVR_Action)SteamVR_Input.actionsOut[0]).fullPath);
        Assert.DoesNotContain(SteamVR_Input.actionsNonPoseNonSkeletonIn, a => a is SteamVR_Action_Pose || a is SteamVR_Action_Skeleton);
    }
}
