/*
 * Checks enemies on level 1: Enemy1 holds its x for 30 frames and has moved 60 frames later. For
 * each of the six enemies, Junp gives a horizontal velocity whose sign matches IsRight, and both
 * facings must occur.
 */
using UnityEngine;
using Xunit;

public class EnemyTests
{
    [Fact]
    public void Lv1EnemyStandsIdleThenMovesWhenItsTimerRunsOut()
    {
        Play.Level1();
        GameObject enemy = Play.Find("Enemy1");
        float x = enemy.transform.position.x;
        Play.Run("frames 30");
        Assert.Equal(x, enemy.transform.position.x);
        Play.Run("frames 60");
        Assert.NotEqual(x, enemy.transform.position.x);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void EnemiesFaceAtRandomAndJumpTheWayTheyFace()
    {
        Play.Level1();
        var facings = new System.Collections.Generic.List<float>();
        for (int i = 1; i <= 6; i++)
        {
            Enemy enemy = Play.Find("Enemy" + i).GetComponent<Enemy>();
            facings.Add(enemy.IsRight);
            enemy.Junp(4);
            Assert.Equal(enemy.IsRight, Mathf.Sign(enemy.body.velocity.x));
        }
        Assert.Contains(-1f, facings);
        Assert.Contains(1f, facings);
    }
}
