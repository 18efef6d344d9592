/*
 * Rebuilds every NavMeshSurface on this object each time LevelManager reports that a level was
 * generated. The surfaces are gathered once in Start, and the handler is removed in OnDestroy.
 */
using UnityEngine;
using UnityEngine.AI;
public class bakeNavMesh : MonoBehaviour
{
    NavMeshSurface[] navmesh;

    
    void Start()
    {
       navmesh = GetComponents<NavMeshSurface>();
        LevelManager.current.OnlevelWasGenerated += bakeNavmesh;
    }


    void bakeNavmesh()
    {
        foreach (NavMeshSurface nav in navmesh)
        {
            nav.BuildNavMesh();
        }
    }

    private void OnDestroy()
    {
        LevelManager.current.OnlevelWasGenerated -= bakeNavmesh;
    }
}
