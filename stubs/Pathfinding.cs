// Stand-in for the path-finding plug-in, not the plug-in itself: A* over a 1-unit grid on the XZ plane, where the
// cells that a BoxCollider covers are blocked, but those holding from and to.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class Pathfinding : MonoBehaviour
{
    // The centres of the cells after the start cell, at from's height, ending with to itself; empty where there is no way.
    public List<Vector3> Path = new List<Vector3>();

    static int Cell(float coordinate)
    {
        return (int)MathF.Floor(coordinate + 0.5f);
    }

    public void FindPath(Vector3 from, Vector3 to)
    {
        Path = new List<Vector3>();
        (int x, int z) start = (Cell(from.x), Cell(from.z)), goal = (Cell(to.x), Cell(to.z));
        int minX = Math.Min(start.x, goal.x), maxX = Math.Max(start.x, goal.x);
        int minZ = Math.Min(start.z, goal.z), maxZ = Math.Max(start.z, goal.z);
        var blocked = new HashSet<(int, int)>();
        foreach (var box in FindObjectsOfType<BoxCollider>())
        {
            Vector3 centre = box.transform.position, half = box.transform.localScale / 2f;
            int fromX = Cell(centre.x - MathF.Abs(half.x)), toX = (int)MathF.Ceiling(centre.x + MathF.Abs(half.x) - 0.5f);
            int fromZ = Cell(centre.z - MathF.Abs(half.z)), toZ = (int)MathF.Ceiling(centre.z + MathF.Abs(half.z) - 0.5f);
            for (int x = fromX; x <= toX; x++)
            {
                for (int z = fromZ; z <= toZ; z++)
                {
                    blocked.Add((x, z));
                }
            }
            minX = Math.Min(minX, fromX);
            maxX = Math.Max(maxX, toX);
            minZ = Math.Min(minZ, fromZ);
            maxZ = Math.Max(maxZ, toZ);
        }
        blocked.Remove(start);
        blocked.Remove(goal);

        var cameFrom = new Dictionary<(int x, int z), (int x, int z)>();
        var cost = new Dictionary<(int x, int z), int> { [start] = 0 };
        var open = new PriorityQueue<(int x, int z), int>();
        open.Enqueue(start, 0);
        while (open.TryDequeue(out var current, out _) && current != goal)
        {
            foreach (var next in new[] { (current.x + 1, current.z), (current.x - 1, current.z), (current.x, current.z + 1), (current.x, current.z - 1) })
            {
                bool inside = next.Item1 >= minX - 2 && next.Item1 <= maxX + 2 && next.Item2 >= minZ - 2 && next.Item2 <= maxZ + 2;
                if (inside && !blocked.Contains(next) && (!cost.ContainsKey(next) || cost[current] + 1 < cost[next]))
                {
                    cost[next] = cost[current] + 1;
                    cameFrom[next] = current;
                    open.Enqueue(next, cost[next] + Math.Abs(goal.x - next.Item1) + Math.Abs(goal.z - next.Item2));
                }
            }
        }
        if (!cost.ContainsKey(goal))
        {
            return;
        }
        for (var cell = goal; cell != start; cell = cameFrom[cell])
        {
            Path.Insert(0, cell == goal ? to : new Vector3(cell.x, from.y, cell.z));
        }
        if (start == goal)
        {
            Path.Add(to);
        }
    }
}
