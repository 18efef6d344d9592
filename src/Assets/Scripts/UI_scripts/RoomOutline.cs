using UnityEngine;


[ExecuteInEditMode]
public class RoomOutline : MonoBehaviour
{
    public int size = 100;
    BoxCollider bounderies;
   
    // Start is called before the first frame update
    void Start()
    {

       bounderies =  GetComponent<BoxCollider>();
        bounderies.size = new Vector3(size,size,size);
                
    }

    // Update is called once per frame
    void Update()
    {
        
        
    }


    void OnDrawGizmos()
    {

    }
}
