/*
 * Builds one scene, an enemy behind a wall from the player, and steps it with Engine.Run to check
 * that the enemy gets round the wall to the player, stops once either health is zero, and turns to
 * and sees the player as its visibility ray allows. Chase links the enemy's movement to its
 * CheckPlayerVisibility, and a test that needs a second scene calls Engine.Reset before building
 * another.
 */
using System;
using UnityEngine;
using Xunit;

public class ChaseTests : SceneTest
{
    // The enemy at (-6, 0, 0) must go round a wall across x = 0, z from -3.5 to 3.5, to reach the player at (6, 0, 0).
    MineEnemyMovement Chase(out PlayerHealth player)
    {
        // Scale (1, 2, 7) at the origin gives half extents of 0.5 in x and 3.5 in z, the bounds
        // that each frame is checked against below.
        Make<BoxCollider>("Wall", "Wall").transform.localScale = new Vector3(1f, 2f, 7f);
        player = Make<PlayerHealth>("Player", "Player");
        player.transform.position = new Vector3(6f, 0f, 0f);
        // Physics.Raycast finds only BoxColliders, so the player needs one for a ray to hit it.
        player.gameObject.AddComponent<BoxCollider>();
        new GameObject("PlayerHead") { tag = "LookAtPlayer" }.transform.position = player.transform.position;
        var enemy = Make<EnemyHealth>("Enemy");
        enemy.transform.position = new Vector3(-6f, 0f, 0f);
        var visibility = enemy.gameObject.AddComponent<CheckPlayerVisibility>();
        visibility.playerTag = "Player";
        var movement = enemy.gameObject.AddComponent<MineEnemyMovement>();
        movement.seePlayerscript = visibility;
        return movement;
    }

    [Fact]
    public void The_enemy_goes_round_the_wall_to_the_player()
    {
        var enemy = Chase(out var player);
        // 300 frames of 0.02 s give the enemy 6 s to get round the wall.
        for (int frame = 0; frame < 300; frame++)
        {
            Engine.Run(0.02f);
            Vector3 at = enemy.transform.position;
            Assert.False(MathF.Abs(at.x) < 0.5f && MathF.Abs(at.z) < 3.5f, "in the wall at " + at);
        }
        AssertNear(player.transform.position, enemy.transform.position);
        player.transform.position = new Vector3(6f, 0f, 3f);
        // With the player moved 3 along z, the enemy must be on it again a second later.
        Engine.Run(1f);
        AssertNear(player.transform.position, enemy.transform.position);
    }

    [Fact]
    public void The_chase_stops_when_either_health_reaches_zero()
    {
        var enemy = Chase(out var player);
        Engine.Run(1f);
        player.currentHealth = 0;
        Vector3 stopped = enemy.transform.position;
        Engine.Run(1f);
        AssertNear(stopped, enemy.transform.position);
        Engine.Reset();
        enemy = Chase(out player);
        enemy.GetComponent<EnemyHealth>().currentHealth = 0;
        Engine.Run(1f);
        // With its own health zero from the start, the enemy never leaves (-6, 0, 0).
        AssertNear(new Vector3(-6f, 0f, 0f), enemy.transform.position);
    }

    [Fact]
    public void CheckPlayerVisibility_turns_to_the_player_and_sees_it_where_the_ray_hits_it_first()
    {
        var enemy = Chase(out _);
        enemy.GetComponent<EnemyHealth>().currentHealth = 0;
        Engine.Run(0.02f);
        Assert.False(enemy.seePlayerscript.seePlayer);
        // At z = 6 the enemy is past the wall's edge at 3.5, so the line to the player at (6, 0,
        // 0) is clear.
        enemy.transform.position = new Vector3(0f, 0f, 6f);
        Engine.Run(1f);
        Assert.True(enemy.seePlayerscript.seePlayer);
        // The direction to the player is (6, 0, -6), and atan2(6, -6) gives a yaw of 135 degrees.
        Assert.Equal(135f, enemy.transform.eulerAngles.y, 0.1);
        Engine.Reset();
        enemy = Chase(out _);
        // The layers picked in the mask are the ones the ray passes through.
        GameObject.FindWithTag("Wall").layer = 8;
        enemy.seePlayerscript.myLayerMask = 1 << 8;
        Engine.Run(0.02f);
        Assert.True(enemy.seePlayerscript.seePlayer);
    }
}
