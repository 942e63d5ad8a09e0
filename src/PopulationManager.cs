/*
 * Spawns populationCount NPCs at random spawn points, in proportions set by each entry's
 * Frequency. Awake converts the frequencies into rounded-up quotas, and Start then draws entries
 * at random from a pool. A drawn entry's quota drops by one, and the entry leaves the pool once
 * its quota reaches zero. Because Awake runs before Start, the quotas exist before any spawning
 * begins.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

[Serializable]
public class PopulationObject
{
    public GameObject NPC;
    [Range(0, 100)]
    public int Frequency;
}

public class PopulationManager : MonoBehaviour
{
    int count;
    [Range(5, 100)]
    [SerializeField]
    private int populationCount = 5;

    public PopulationObject[] populationObject;
    /// <summary>
    /// Remaining quota per entry, index-aligned with the pool list that InstantiatePopulation
    /// removes from in step.
    /// </summary>
    public List<int> objectsCount = new List<int>();
    private PopulationSpawner spawner;
    public Transform player;

    void Awake()
    {        
        CalculatePopulationPercentage();
    }

    void Start()
    {
        spawner = FindObjectOfType<PopulationSpawner>();
        InstantiatePopulation();
    }

    void InstantiatePopulation()
    {
        if (populationObject.Length == 0)
            return;

        List<PopulationObject> pool = new List<PopulationObject>(populationObject);
        for (int i = 0; i < populationCount; i++)
        {
            PopulationObject picked;
            // A single entry skips quotas entirely and is used for every spawn.
            if (populationObject.Length == 1)
            {
                picked = populationObject[0];
            }
            else
            {
                int x = UnityEngine.Random.Range(0, objectsCount.Count);
                objectsCount[x]--;
                picked = pool[x];
                if (objectsCount[x] <= 0)
                {
                    objectsCount.RemoveAt(x);
                    pool.RemoveAt(x);
                }
            }

            Instantiate(picked.NPC, spawner.GetSpawnPosition(), Quaternion.identity);
        }
    }

    void CalculatePopulationPercentage()
    {
        float sum = 0;
        for (int i = 0; i < populationObject.Length; i++)
        {
            sum += populationObject[i].Frequency;
        }

        // Guards the division below when the array is empty or every frequency is zero, in which
        // case every quota becomes 0.
        if (sum <= 0)
        {
            sum = 1;
        }

        for (int i = 0; i < populationObject.Length; i++)
        {
            // Each prefab's share of populationCount, rounded up so that the shares cover it.
            objectsCount.Add(Mathf.CeilToInt((populationObject[i].Frequency * populationCount) / sum));
        }
    }
}
