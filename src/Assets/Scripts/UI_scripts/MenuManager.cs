/*
 * Saves characters[index] in a static field, then raises OnCharacterChanged; an out-of-range index
 * throws.
 */
using UnityEngine;

public class MenuManager : MonoBehaviour
{
    public static GameObject currentSelectedChar;
    public GameObject[] characters;

    public event System.Action OnCharacterChanged;

    public void SelectCharacter(int index)
    {
        currentSelectedChar = characters[index];
        OnCharacterChanged?.Invoke();
    }
}
