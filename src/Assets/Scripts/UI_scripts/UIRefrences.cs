/*
 * A UIEntity panel that also holds a list of related objects set in the inspector.
 */
using UnityEngine;

public class UIRefrences : UIEntity
{
    public GameObject[] UIRefs;

}
