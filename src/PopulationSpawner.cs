/*
 * Spawn points are its direct children. The int Random.Range excludes childCount, so each child
 * has an equal chance.
 */
using UnityEngine;
using System.Collections.Generic;

public class PopulationSpawner : MonoBehaviour
{
    List<Vector3> targetPositions = new List<Vector3>();
    
    public Vector3 GetSpawnPosition()
    {
        return transform.GetChild(UnityEngine.Random.Range(0, transform.childCount)).position;
    }
}
