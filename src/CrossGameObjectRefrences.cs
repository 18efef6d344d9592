/*
 * A static list of GameObjects that can be searched by name. Find returns the first entry whose
 * name matches exactly, or null if no entry matches.
 */
using System.Collections.Generic;
using UnityEngine;

public static class CrossGameOjectRefrences
{
    public static List<GameObject> CrossSceneObjects = new List<GameObject>();
    public static GameObject Find(string name)
    {
        foreach (GameObject obj in CrossSceneObjects)
        {
            if(obj.name == name)
            {
                return obj;
            }
        }

        return null;
    }

}
