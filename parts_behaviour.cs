/*
 * Each physics step, makes this object copy selected position and rotation axes of controller
 * objects, with offsets added, and optionally aim at a third object. Which of these copies run is
 * fixed once in Start from the axis flags and whether a look-at target is set. Changing the flags
 * later has no effect until the component starts again. The copies run in order: position,
 * rotation, then tracking, so tracking's rotation replaces what Rotation wrote.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class parts_behaviour : MonoBehaviour
{
    /// <summary>
    /// X, Y, Z select position axes; A, B, C select rotation axes in euler x, y, z order.
    /// </summary>
    public bool A, B, C, X, Y, Z;

    public delegate void Action();
    /// <summary>
    /// Filled once in Start and run in that order every FixedUpdate.
    /// </summary>
    private List<Action> transform_fun = new List<Action>();
    private Vector3 tran, rot;
    public bool global_coordinates;
    public Vector3 offset_Pos, offset_Rot, offset_Lookat;
    public GameObject controller_Pos, controller_Rot, controller_Lookat;
    private IList<bool> boolTra, boolRot;

    void Start()
    {
        boolTra = new List<bool>() { X, Y, Z };
        boolRot = new List<bool>() { A, B, C };

        if (boolTra.Contains(true))
        {
            transform_fun.Add(Position);
            print("position added");
        }
        if (boolRot.Contains(true))
        {
            transform_fun.Add(Rotation);
            print("rotation added");
        }
        // A Unity object tests false when unassigned or destroyed, so tracking is only added when
        // a target exists.
        if (controller_Lookat)
        {
            transform_fun.Add(Tracking);
            print("tracking added");
        }
    }

    void FixedUpdate()
    {
        foreach (Action action in transform_fun)
        {
            action();
        }
    }

    void Position()
    {
        tran = transform.position;
        int axis = 0;
        foreach (bool b in boolTra)
        {
            if (b)
            {
                if (global_coordinates)
                {
                    // axis indexes x, y, z in the same order as boolTra. Axes that are not
                    // selected keep this object's current value.
                    tran[axis] = controller_Pos.transform.position[axis];
                }
                else
                {
                    tran[axis] = controller_Pos.transform.localPosition[axis];
                }
                tran[axis] += offset_Pos[axis];
            }
            axis += 1;
        }

        // offset_Pos is added to the copied axes only, so the others hold still.
        transform.position = tran;
    }

    void Rotation()
    {
        rot = transform.eulerAngles;
        int axis = 0;
        foreach (bool b in boolRot)
        {
            if (b)
            {
                if (global_coordinates)
                {
                    // Euler angles are copied per axis in degrees, with offset_Rot added in
                    // degrees.
                    rot[axis] = controller_Rot.transform.eulerAngles[axis];
                }
                else
                {
                    rot[axis] = controller_Rot.transform.localEulerAngles[axis];
                }
                rot[axis] += offset_Rot[axis];
            }
            axis += 1;
        }

        transform.eulerAngles = rot;
    }

    void Tracking()
    {
        if (controller_Lookat)
        {
            transform.LookAt(controller_Lookat.transform, Vector3.up);
            // offset_Lookat is added to the local euler angles after aiming, to tilt the result.
            transform.localEulerAngles = transform.localEulerAngles + offset_Lookat;
        }
    }


}
