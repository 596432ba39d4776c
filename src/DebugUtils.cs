/*
 * Assertion and lookup helpers that turn failures into exceptions. Assert throws System.Exception
 * when its condition is false, using the detail text as the message if one is given. FindChild and
 * FindParent return the transform they look for, or throw with a message naming both objects.
 */
using UnityEngine;

public class DebugUtils 
{
    public static void Assert(bool condition)
    {
        if (condition == false)
            throw new System.Exception();
    }

    public static void Assert(bool condition, string detail)
    {
        if (condition == false)
            Assert(detail);
    }

    /// <summary>
    /// Always throws; the two-argument overload calls it on failure.
    /// </summary>
    public static void Assert(string detail)
    {
        throw new System.Exception(detail);
    }

    public static Transform FindChild(Transform parentTransform, string childName)
    {
        Transform tran = parentTransform.FindChild(childName);
        Assert(tran != null, "Cannot find child named " + childName + " in  parent named " + parentTransform.name);

        return tran;
    }

    public static Transform FindParent(Transform childTransform)
    {
        Transform parent = childTransform.parent;
        Assert(parent != null, "Cannot find parent of " + childTransform.name);

        return parent;
    }
}
