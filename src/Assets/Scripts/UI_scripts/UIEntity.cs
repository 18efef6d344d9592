/*
 * Gives each UI panel a running id and keeps active only the panel whose id UIEventSystem
 * broadcasts. InFocus broadcasts this panel's own id, which hides all the other panels.
 */
using UnityEngine;

public class UIEntity : MonoBehaviour
{
    

    public int UIID { get; private set;}
    static int count;



    public UIEntity() 
    {
        
        // count is static, so ids run 0, 1, 2… in the order instances are built, shared across all
        // subclasses.
        UIID = count;
        count++;
    }



    void Start()
    {
        UIEventSystem.OnUIChanged += OnUIIsChanged;
    }

    void OnUIIsChanged(int id)
    {
        if(id == UIID)
        {
            gameObject.SetActive(true);
            
        }
        else
        {
            gameObject.SetActive(false);
        } 
    }

    public void InFocus()
    {
        
        UIEventSystem.current.UIChanged(UIID);

    }
    
    private void OnDestroy()
    {
        UIEventSystem.OnUIChanged -= OnUIIsChanged; 
    }


}
