using UnityEngine;

public class weaponParenting : MonoBehaviour
{
    public Transform parentTo;
    // Start is called before the first frame update
    void Start()
    {
    
    }

    // Update is called once per frame
    void Update()
    {
        
        this.transform.position = parentTo.position;
        this.transform.rotation = parentTo.rotation;
    }
}
