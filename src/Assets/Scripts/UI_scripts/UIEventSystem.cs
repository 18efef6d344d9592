/*
 * Relays UIChanged ids to the static OnUIChanged event; Awake publishes the latest instance as
 * current.
 */
using UnityEngine;

public class UIEventSystem : MonoBehaviour
{
    public static UIEventSystem current { get; private set; }

    public static event System.Action<int> OnUIChanged;

    private void Awake()
    {
        current = this;
    }

    public void UIChanged(int id)
    {
        OnUIChanged?.Invoke(id);
    }
}
