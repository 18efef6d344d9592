/*
 * Searches a transform's descendants depth-first, children in order, and returns the first whose
 * GameObject name matches exactly, or null; the parent itself is never checked.
 */
using UnityEngine;

namespace Leviathan
{
    public static class Find
    {
        public static Transform FindChild(Transform parent, string name)
        {
            for (int i = 0; i < parent.childCount; i++)
            {
                Transform child = parent.GetChild(i);
                Transform found = child.gameObject.name == name ? child : FindChild(child, name);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }
    }
}
