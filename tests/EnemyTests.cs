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
}
