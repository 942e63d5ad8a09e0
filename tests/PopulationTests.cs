/*
 * Tests PopulationManager spawning NPC clones from inactive prefabs at two spawn points, with a
 * fixed random seed where counts depend on chance. Town builds the points and prefabs, runs 0.1 s
 * and returns each prefab's clones. One test follows a single NPC as it walks toward its wandering
 * flag and then freezes once disabled. The other checks how frequencies split five NPCs among
 * prefabs.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static UnityEngine.EngineHost;

// The town population.
public class PopulationTests
{
    // Two spawn points and one NPC prefab a frequency; returns each prefab's spawned NPCs.
    static NPCPopulation[][] Town(params int[] frequencies)
    {
        GameObject spawner = new GameObject("Spawner", typeof(PopulationSpawner)), holder = new GameObject("Prefabs");
        // The two spawn positions the tests look for.
        Scene.Child(spawner, "P0").transform.position = new Vector3(4, 0, 0);
        Scene.Child(spawner, "P1").transform.position = new Vector3(-4, 0, 8);
        // The holder is inactive, so the prefabs themselves stay out of the scene and only their
        // clones are counted.
        holder.SetActive(false);
        new GameObject("Population").AddComponent<PopulationManager>().populationObject = frequencies.Select((f, i) =>
        {
            var npc = Scene.Child(holder, "Npc" + i);
            npc.AddComponent<Animator>();
            npc.AddComponent<NavMeshAgent>();
            TestHelpers.Set(npc.AddComponent<NPCPopulation>(), "moveRadious", 10f);
            npc.GetComponent<NPCPopulation>().xLimmits = new Vector2(-5, 5);
            // yLimmits bounds the z coordinate: the test checks the flag's z against 2 to 6.
            npc.GetComponent<NPCPopulation>().yLimmits = new Vector2(2, 6);
            Scene.Child(npc, "Flag");
            return new PopulationObject { NPC = npc, Frequency = f };
        }).ToArray();
        Run(0.1f);
        // Clones are named after their prefab plus "(Clone)", so the prefix picks out each
        // prefab's NPCs; with one-digit indices, no prefix matches another's.
        return frequencies.Select((f, i) => Object.FindObjectsOfType<NPCPopulation>().Where(n => n.name.StartsWith("Npc" + i + "(Clone)")).ToArray()).ToArray();
    }

    [Fact]
    public void PopulationSpawnsNpcsAtSpawnPointsThatWanderWithinTheLimitsUntilDisabled()
    {
        using var s = new Scene();
        Random.InitState(1);
        var npcs = Town(100)[0];
        // Five NPCs stand on the two spawn points.
        Assert.Equal(5, npcs.Count(n => n.transform.position == new Vector3(4, 0, 0) || n.transform.position == new Vector3(-4, 0, 8)));
        var npc = npcs[0];
        // "Npc0(Clone)" is 11 characters, so whatever follows it in the NPC's name is expected
        // after "Flag" in its flag's name.
        var flag = GameObject.Find("Flag" + npc.name.Substring(11)).transform;
        Vector3 start = npc.transform.position;
        npc.EnableNPC();
        Run(3.3f);
        // After 3.3 s the flag lies inside xLimmits and yLimmits, and the NPC has come more than
        // 0.5 closer to it.
        Assert.True(Mathf.Abs(flag.position.x) <= 5 && flag.position.z >= 2 && flag.position.z <= 6);
        Assert.True(Vector3.Distance(npc.transform.position, flag.position) < Vector3.Distance(start, flag.position) - 0.5f);
        npc.DisableNPC();
        var stopped = (npc.transform.position, flag.position);
        Run(30);
        // Once disabled, neither the NPC nor its flag moves in 30 s.
        Assert.Equal(stopped, (npc.transform.position, flag.position));
        // Lone has no NavMeshAgent, yet DisableNPC must still turn its Animator off.
        var lone = new GameObject("Lone", typeof(Animator));
        Scene.Child(lone, "Flag");
        lone.AddComponent<NPCPopulation>();
        Run(0.1f);
        lone.GetComponent<NPCPopulation>().DisableNPC();
        Assert.False(lone.GetComponent<Animator>().enabled);
    }

    [Fact]
    public void PopulationSharesFollowTheFrequenciesAndASinglePrefabIgnoresItsFrequency()
    {
        using (new Scene())
        {
            Random.InitState(3);
            // With seed 3, the 20/80 split gives 1 and 4 of the 5.
            Assert.Equal(new[] { 1, 4 }, Town(20, 80).Select(n => n.Length));
        }
        using (new Scene())
            Assert.Equal(5, Town(30, 70).Sum(n => n.Length));
        using (new Scene())
            Assert.Equal(5, Town(0)[0].Length);
    }
}
