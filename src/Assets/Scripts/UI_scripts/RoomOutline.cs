using UnityEngine;


/// <summary>
/// Start also runs in edit mode. It needs a BoxCollider on the same object, which it resizes to a
/// cube with edges of size units.
/// </summary>
[ExecuteInEditMode]
public class RoomOutline : MonoBehaviour
{
    public int size = 100;
    BoxCollider boundaries;
   
    // Start is called before the first frame update
    void Start()
    {

       boundaries =  GetComponent<BoxCollider>();
        boundaries.size = new Vector3(size,size,size);
                
    }

    // Update is called once per frame
    void Update()
    {
        
        
    }


    void OnDrawGizmos()
    {

    }
}
